using System;
using System.Collections.Generic;
using System.Linq;

using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
	public class Identify
	{
		public static void Id2sSetIntoList<T>(List<int> theIds, List<T> typedList)
		{
			List<IIdentify> anId2List = GetIIdentifyListFromGenericList<T>(typedList);
			for (int ctr = 0; ctr < anId2List.Count; ctr++)
			{
				anId2List[ctr].Id2 = theIds[ctr];
			}
		}

		public static List<int> Id2sGetFromList<T>(List<T> typedList)
		{
			List<IIdentify> anId2List = GetIIdentifyListFromGenericList<T>(typedList);
			List<int> idList = new List<int>();
			for (int ctr = 0; ctr < anId2List.Count; ctr++)
			{
				idList.Add(anId2List[ctr].Id2);
			}
			return idList;
		}

		public static int FindInListReturnIndex<T>(int id2ToFind, List<T> typedList)	// returns index OR -1 if none (not found)
		{
			List<IIdentify> anId2List = GetIIdentifyListFromGenericList<T>(typedList);
			return FindInListReturnIndex(id2ToFind, anId2List);
		}

		public static int FindInListReturnIndex(int id2ToFind, List<IIdentify> id2List)	// returns index OR -1 if none (not found)
		{
			int index = -1;
			for (int ctr = 0; ctr < id2List.Count; ctr++)
			{
				if (id2ToFind == id2List[ctr].Id2)
				{
					index = ctr;
					break;	// quit on first match
				}
			}
			return index;
		}

		public static int FindNameInList<T>(string nameToFind, List<T> typedList)	// returns index OR -1 if none (not found)
		{
			List<IIdentify> anId2List = GetIIdentifyListFromGenericList<T>(typedList);
			return FindNameInList(nameToFind, anId2List);
		}

		public static int FindNameInList(string nameToFind, List<IIdentify> id2List)	// returns index OR -1 if none (not found)
		{
			int index = -1;
			for (int ctr = 0; ctr < id2List.Count; ctr++)
			{
				if (nameToFind == id2List[ctr].Name)
				{
					index = ctr;
					break;	// quit on first match
				}
			}
			return index;
		}

		public static int FindInListReturnNumMatches<T>(int id2ToFind, List<T> typedList)	// returns num Matches OR 0 if none (not found)
		{
			List<IIdentify> anId2List = GetIIdentifyListFromGenericList<T>(typedList);
			return FindInListReturnNumMatches(id2ToFind, anId2List);
		}

		public static int FindInListReturnNumMatches(int id2ToFind, List<IIdentify> id2List)
		{
			int numMatches = 0;
			for (int ctr = 0; ctr < id2List.Count; ctr++)
			{
				if (id2ToFind == id2List[ctr].Id2)
				{
					numMatches++;
				}
			}
			return numMatches;
		}

		public static string[] GetNamesArrayFromIIdentifyList<T>(List<T> typedList)
		{
			List<IIdentify> anId2List = GetIIdentifyListFromGenericList<T>(typedList);
			return GetNamesArrayFromIIdentifyList(anId2List);
		}

		public static string[] GetNamesArrayFromIIdentifyList(List<IIdentify> id2List)
		{
			string[] strList = new string[id2List.Count];
			for (int ctr = 0; ctr < id2List.Count; ctr++)
			{
				strList[ctr] = id2List[ctr].Name;
			}
			return strList;
		}

		public static string NameGetUnique<T>(string nameBase, List<T> typedList) // returns nameIn, or if already exists nameIn.LastPart++ (such as 2)	until reaches uniqueness
		{
			List<IIdentify> anId2List = GetIIdentifyListFromGenericList<T>(typedList);
			return NameGetUnique(nameBase, anId2List);
		}

		public static string NameGetUnique(string nameBase, List<IIdentify> id2List) // returns nameIn, or if already exists nameIn.LastPart++ (such as 2)	until reaches uniqueness
		{
			int cnt = 2;
			string baseName = nameBase.Trim();
			string newName = baseName;
			bool foundExisting = true;
			do
			{
				foundExisting = false;
				if (id2List.Find (delegate (IIdentify item) { return item.Name == newName; }) != null) 
				{
					newName = baseName + "." + cnt.ToString();
					cnt++;
					foundExisting = true;
				}
			} while (foundExisting == true);
			return newName;
		}

		public static int Id2GetUnique<T>(List<T> typedList)				// returns Id2In, or if already exists a new Id2
		{
			List<IIdentify> anId2List = GetIIdentifyListFromGenericList<T>(typedList);
			return Id2GetUnique(SSUtils.Id2RandomGet(), anId2List);
		}

		public static int Id2GetUnique<T>(string nameToHash, List<T> typedList)		// returns Id2In, or if already exists a new Id2
		{
			List<IIdentify> anId2List = GetIIdentifyListFromGenericList<T>(typedList);
			return Id2GetUnique(SSUtils.Id2FromHashGet(nameToHash), anId2List);
		}

		public static int Id2GetUnique<T>(int inputId2, List<T> typedList)		// returns Id2In, or if already exists a new Id2
		{
			List<IIdentify> anId2List = GetIIdentifyListFromGenericList<T>(typedList);
			return Id2GetUnique(inputId2, anId2List);
		}

		public static int Id2GetUnique(List<IIdentify> id2List)						// returns Id2In, or if already exists a new Id2
		{
			return Id2GetUnique(SSUtils.Id2RandomGet(), id2List);
		}

		public static int Id2GetUnique(int inputId2, List<IIdentify> id2List) 		// returns Id2In, or if already exists a new Id2
		{
			int newId = inputId2;
			if (!(SSUtils.Id2ValidRange.IsInRange(inputId2))) 
			{
				newId = SSUtils.Id2RandomGet();
			}

			bool foundExisting = true;
			do
			{
				foundExisting = false;
				if (id2List.Find (delegate (IIdentify item) { return item.Id2 == newId; }) != null) 
				{
					foundExisting = true;
					newId = SSUtils.Id2RandomGet();
				}
			} while (foundExisting == true);
			return newId;
		}

		public static List<IIdentify> GetIIdentifyListFromGenericList<T>(List<T> typedList)
		{
			return typedList.Cast<IIdentify>().ToList();
		}

		public static List<IIdentify> InitListWithUniqueId2<T> (List<T> typedList)
		{
			List<IIdentify> anId2List = typedList.Cast<IIdentify>().ToList();
			foreach (IIdentify item in anId2List)
			{
				item.Id2 = Id2GetUnique(anId2List);
			}
			return anId2List;
		}
	}
}
