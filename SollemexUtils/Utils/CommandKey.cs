/*
 * Binds a command, chosen by index into a process-wide table of command names, to a keyboard
 * shortcut. It also serves as a "PowerKey" record that replays a shortcut into another window.
 * Each instance gets a random Id when it is built and draws its Id2 on first read. The name table
 * and the ToString mode are static and shared by every instance, so CommandNamesSet must run
 * before any CommandName or ToString call whose CommandId goes past the default single "None"
 * entry. Static helpers extract shortcuts from lists of keys, clone those lists, and find or
 * remove keys by CommandId.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
	[ Serializable]
	public class CommandKey: ICloneable, IIdentify
	{
		// The following constants are used by ToString() to choose what representation to use
		public const int ToStringIsCommandName = 0;
		public const int ToStringIsShortcut    = 1;
		public const int ToStringIsName        = 2;
		public const int ToStringIsCommandNamePlusShortcut = 3;
		public const int ToStringIsNamePlusShortcut        = 4;
		
		private string        name         = "";
		private int           id2          = 0;

		private ShortcutKey   shortcut     = new ShortcutKey();
		private string        menuItemName = "";
		private int           commandId    = 0;		
		private int           parmInt      = -1;
		private string        parmString   = "Null";
		private int           id           = 0;

		private static string[] commandNames = new string[] { "None" };
		/// <summary>
		/// This is process-wide, so changing it switches the ToString output of every CommandKey at
		/// once, including Name for unnamed keys and the lines of GetSummary.
		/// </summary>
		private static int cmdKeyToStringType = ToStringIsCommandName;


		public static int CmdKeyToStringType
		{
			get { return cmdKeyToStringType; }
			set { cmdKeyToStringType = value; }
		}
		
		public string Name
		{
			get {
					// An empty name falls back to ToString, so an unnamed key's Name follows the
					// current ToString mode; ToString reads the field, not this property, so the
					// two don't recurse.
					string aName = name;
					if (name == "") 
					{
						aName = this.ToString();
					} 
					return aName; 
			    }
			set { name = value; }
		}
		    
		public int Id2
		{
			get { 
					// Zero means "not yet assigned": the first read draws a value from
					// SSUtils.Id2RandomGet and keeps it for later reads.
					if (id2 == 0)
					{
						id2 = SSUtils.Id2RandomGet(); 
					}
					return id2;
				}
			set
			{ 
				id2 = value; 
			}
		}

		public string Text
		{
			set { name = value; }
			get { return name; }
		}
		    
		public string CommandName			
		{
			// Throws IndexOutOfRangeException when CommandId lies outside the current name table.
			get { return commandNames[commandId]; }
		}
		    
		public ShortcutKey Shortcut
		{
			get { return shortcut; }
			set { shortcut = value; }
		}
		    
		public string MenuItemName
		{
			get
			{
				if (string.IsNullOrEmpty(menuItemName))
				{
					menuItemName = "";
				}
				return menuItemName;
			}
			set { menuItemName = value; }
		}
		    
		public int CommandId
		{
			get { return commandId; }
			set { commandId = value; }
		}
		    
		public int ParmInt
		{
			get { return parmInt; }
			set { parmInt = value; }
		}
		    
		public string ParmString
		{
			get { return parmString; }
			set { parmString = value; }
		}
		    
		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		// PowerKey: sends its shortcut (ParmString, SendKeys form) to the window ParmInt (SSUtils.AppWindowNames);
		// a Select Item PowerKey selects the item ItemId there. ParmString3 is its description.
		private string        parmString3  = "";
		private int           itemId       = 0;
		private bool          isSelectItemType = false;

		private static Keys powerKeySelectItemKey = Keys.Control | Keys.Alt | Keys.S;

		public string ParmString3
		{
			get { return parmString3; }
			set { parmString3 = value; }
		}

		public int ItemId
		{
			get { return itemId; }
			set { itemId = value; }
		}

		public bool IsSelectItemType
		{
			get { return isSelectItemType; }
			set { isSelectItemType = value; }
		}

		public static string PowerKeySelectItemShortcutKeyString
		{
			get { return PowerKeySelectItemShortcutKeyGet().ToString(); }
		}

		/// <summary>
		/// Each call builds a new ShortcutKey, so callers can change the result without touching
		/// the shared Ctrl+Alt+S default.
		/// </summary>
		public static ShortcutKey PowerKeySelectItemShortcutKeyGet()
		{
			return new ShortcutKey(powerKeySelectItemKey);
		}

		public static CommandKey PowerKeyCreate()
		{
			CommandKey aCmdKey = new CommandKey();
			// Window 0 is picked, then ParmString is built from the default shortcut and the name
			// from the empty description; after setting Shortcut, ParmString3 or the select-item
			// fields, both Create methods must be called again to refresh them.
			aCmdKey.ParmInt = 0;
			aCmdKey.PowerKeySendStringCreate();
			aCmdKey.PowerKeyNameCreate();
			return aCmdKey;
		}

		// SendKeys' codes for the keys whose Keys name is not one
		private static readonly Dictionary<Keys, string> sendKeysCodes = new Dictionary<Keys, string>
		{
			{ Keys.Escape, "{ESC}" }, { Keys.Back, "{BACKSPACE}" }, { Keys.Next, "{PGDN}" }, { Keys.Prior, "{PGUP}" },
			{ Keys.Space, " " }, { Keys.OemSemicolon, ";" }, { Keys.Oemplus, "=" }, { Keys.Oemcomma, "," },
			{ Keys.OemMinus, "-" }, { Keys.OemPeriod, "." }, { Keys.OemQuestion, "/" }, { Keys.Oemtilde, "`" },
			{ Keys.OemOpenBrackets, "[" }, { Keys.OemPipe, "\\" }, { Keys.OemCloseBrackets, "]" },
			{ Keys.OemQuotes, "'" }, { Keys.OemBackslash, "\\" }
		};

		public void PowerKeySendStringCreate()
		{
			// Builds a SendKeys string with modifiers first, as ^ for Ctrl, % for Alt and + for
			// Shift in that order, then the key. Examples: Ctrl+A gives "^a", Ctrl+Shift+F5 gives
			// "^+{F5}" (braces from the Keys name), and Alt+Escape gives "%{ESC}" from
			// sendKeysCodes.
			Keys keyCode = shortcut.Key & Keys.KeyCode;
			string sendString = "";
			if ((shortcut.Key & Keys.Control) != 0) sendString += "^";
			if ((shortcut.Key & Keys.Alt) != 0) sendString += "%";
			if ((shortcut.Key & Keys.Shift) != 0) sendString += "+";
			string keyName = keyCode.ToString();
			string sendCode;
			if (keyName.Length == 1 || (keyCode >= Keys.D0 && keyCode <= Keys.D9))
			{
				// Keys values for A–Z and D0–D9 equal their character codes, so the cast yields
				// 'A' or '5'; lowercasing leaves Shift to come only from the + prefix.
				sendString += ((char)keyCode).ToString().ToLower();
			}
			else if (sendKeysCodes.TryGetValue(keyCode, out sendCode))
			{
				sendString += sendCode;
			}
			else
			{
				sendString += "{" + keyName.ToUpper() + "}";
			}
			parmString = sendString;
		}

		public void PowerKeyNameCreate()
		{
			// Example: ParmString3 "Open file" with IsSelectItemType and ItemId 7 gives the name
			// "Open file #7"; otherwise the name is the description alone.
			name = parmString3;
			if (isSelectItemType)
			{
				name = name + " #" + itemId.ToString();
			}
		}

		public CommandKey()
		{
			id = SSUtils.GetRandomInt();
    	}


		public object Clone()
		{
			// MemberwiseClone copies Id, Id2 and the strings as they are; only the shortcut is
			// cloned, so editing the copy's shortcut leaves the original's alone.
			CommandKey aCloneObj = (CommandKey)this.MemberwiseClone();
			aCloneObj.Shortcut = (ShortcutKey)this.Shortcut.Clone();
			return aCloneObj;
		}

		public static void CommandNamesSet(string[] commandNamesIn)
		{
			// Stores the caller's array itself, so later changes to that array show through
			// CommandName and ToString.
			commandNames = commandNamesIn;
		}

		public static string[] CommandNamesGet()
		{
			return commandNames;
		}

		public override string ToString()
		{
			// Starts from the command name, and any mode value other than 1–4 keeps it. Example:
			// with name "" and command "Save" in ToStringIsNamePlusShortcut mode, aName falls back
			// to "Save" and the result is "Save, " plus the shortcut text.
			string cmdKeyAsStringRepresentation = commandNames[commandId];

			if (cmdKeyToStringType == ToStringIsShortcut)
			{
				cmdKeyAsStringRepresentation = shortcut.ToString();
			}
			string aName = (name == "") ? commandNames[commandId] : name;
			if (cmdKeyToStringType == ToStringIsName)
			{
				cmdKeyAsStringRepresentation = aName;
			} 
			if (cmdKeyToStringType == ToStringIsCommandNamePlusShortcut)
			{
				cmdKeyAsStringRepresentation = commandNames[commandId] + ", " + shortcut.ToString();
			}
			if (cmdKeyToStringType == ToStringIsNamePlusShortcut)
			{
				cmdKeyAsStringRepresentation = aName + ", " + shortcut.ToString();
			}
			return cmdKeyAsStringRepresentation;
		}

		public static List<ShortcutKey> GetListOfAllShortcutKeys(List<CommandKey> cmdKeysList)
		{
			List<ShortcutKey> aList = new List<ShortcutKey>();
			foreach (CommandKey aCmdKey in cmdKeysList)
			{
				aList.Add(aCmdKey.Shortcut);
			}
			return aList;
		}

		public static System.Windows.Forms.Keys[] KeysGetFromCKList(List<CommandKey> commandKeyList)
		{
			// An empty list yields null rather than an empty array, while
			// GetStringArrayOfAllShortcutKeys returns an empty array for a null list.
			System.Windows.Forms.Keys[] keys = null;
			if (commandKeyList.Count == 0)
			{
				return keys;
			}
			
			keys = new System.Windows.Forms.Keys[commandKeyList.Count];
			int ctr = 0;
			foreach (CommandKey cc in commandKeyList)
			{
				keys[ctr] = cc.Shortcut.Key;
				ctr++;
			}	

			return keys;
		}

		public static string[] GetStringArrayOfAllShortcutKeys(List<CommandKey> cmdKeysList)
		{
			string[] arr = new string[0];
			if (cmdKeysList == null)
			{
				return arr;
			}
			arr = SSUtils.GetStringArrayFromGenericList(GetListOfAllShortcutKeys(cmdKeysList));
			return arr;
		}

		public static CommandKey GetNewCommandKeyById(int commandId)
		{
			CommandKey aCmdKey = new CommandKey();
			aCmdKey.CommandId = commandId;
			return aCmdKey;
		}

		public static List<CommandKey> GetListOfAllCommands()			// only 0 thru max, not unassigned
		{
			CommandKey aCmdKey;
			int ctr = 0;
			List<CommandKey> aList = new List<CommandKey>();
			// Makes one key per entry in the current name table, with CommandId equal to its
			// index, so the list length matches commandNames.Length.
			foreach (string name in commandNames) 
			{
				aCmdKey = new CommandKey();
				aCmdKey.CommandId = ctr;
				aList.Add(aCmdKey);
				ctr++;
			}
			return aList;
		}

		public static List<CommandKey> CloneListOfCommands(List<CommandKey> aListToClone)
		{
			CommandKey cmdKey;
			List<CommandKey> aCmdList = new List<CommandKey>();
			foreach (CommandKey cmdKeyOld in aListToClone)
			{
				cmdKey = (CommandKey)cmdKeyOld.Clone();
				aCmdList.Add(cmdKey);
			}
			return aCmdList;
		}

		public static int RemoveCmdFromListById(int cmdKeyToRemove, List<CommandKey> cmdKeysList)	// returns index removed OR -1 if none (not found)
		{
			int indexRemoved = -1;
			// Scans from the end, so when CommandIds are duplicated the last occurrence is the one
			// removed and its index is returned.
			for (int ctr = cmdKeysList.Count - 1; ctr > -1; ctr--)
			{
				if (cmdKeysList[ctr].CommandId == cmdKeyToRemove)
				{
					cmdKeysList.RemoveAt(ctr);
					indexRemoved = ctr;
					break;	// quit on first match
				}
			}
			return indexRemoved;
		}



		public static int FindCmdKeyIdInList(int cmdKeyToFind, List<CommandKey> cmdKeysList)
		{
			int index = -1;
			// Scans from the front, so duplicates resolve to the first occurrence, the opposite of
			// RemoveCmdFromListById.
			for (int ctr = 0; ctr < cmdKeysList.Count; ctr++)
			{
				if (cmdKeysList[ctr].CommandId == cmdKeyToFind)
				{
					index = ctr;
					break;	// quit on first match
				}
			}
			return index;
		}

		public static StringBuilder GetSummary(List<CommandKey> cmdKeysList)
		{
			StringBuilder sb = new StringBuilder();
			string str = "";
			foreach (CommandKey cmdKey in cmdKeysList)
			{
				// When the ToString mode already includes the shortcut, the shortcut appears twice
				// on the line.
				str = cmdKey.ToString() + ", \t\t";
				str = str + cmdKey.Shortcut.ToString();
				sb.AppendLine(str);
			}				
			
			return sb;
		}

	}

}
