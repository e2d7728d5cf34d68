/*
 * Pairs a display name with an Id2 for the Identify list helpers, plus an Id1 and two untyped
 * object references that this class only stores.
 */
using System;

using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
	public class NameId2Pair: ICloneable, IIdentify
	{
		private string name = "Name-Id2 Pair";
		private int id1;
		private int id2;
		private object objectRef1;
		private object objectRef2;

		public string Text
		{
			set { name = value; }
			get { return name; }
		}
		
		public string Name
		{
			set { name = value; }
			get { return name; }
		}
		
		public int Id1
		{
			set { id1 = value; }
			get { return id1; }
		}
	  
		public int Id2
		{
			set { id2 = value; }
			get { return id2; }
		}
		
		public object ObjectRef1
		{
			set { objectRef1 = value; }
			get { return objectRef1; }
		}
		  
		public object ObjectRef2
		{
			set { objectRef2 = value; }
			get { return objectRef2; }
		}
		
		public NameId2Pair()
		{
			// With no arguments the Id2 is random and the name is its digits; for example, Id2
			// 12345 gives the name "12345".
			id2 = SSUtils.Id2RandomGet();
			name = id2.ToString();
		}

		public NameId2Pair(string aName, int anId)
		{
			id2 = anId;
			name = aName;
		}

		public NameId2Pair(IIdentify aIIdentifyObj)
		{
			id2 = aIIdentifyObj.Id2;
			name = aIIdentifyObj.Name;
		}

		public object Clone()
		{
			// A shallow copy: Id2 is kept, and both object references point to the same objects as
			// the original's.
			return this.MemberwiseClone();
		}

		public override string ToString()
		{
			return name;
		}

	}

}
