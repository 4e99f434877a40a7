using System;
using System.Collections.Generic;
 
namespace Lorvolin.DORTALOR.DORVORO.DORVOTIA
{
		public  class IISInfo
		{
			public UInt16 iisType;   // The attribute of IISInfo
			public UInt16 iisScore;  // The score of IISInfo
			public UInt16  iisClass;  // The class number of IISInfo
			public Int64 inPoint;    // In point of the IIS
			public Int64 outPoint;   // Out_point of the IIS
			public UInt16 inFileNo;  // File number of the In_point
		}
		/// <summary>
		/// Sorts by inPoint and then by outPoint. Equal ranges compare as 0 whatever their other
		/// fields are.
		/// </summary>
		public class IISInfoComparer : IComparer<IISInfo>
		{
			public virtual int Compare(IISInfo info1, IISInfo info2)
			{
				if(info1.inPoint < info2.inPoint)
					return -1;
				else if(info1.inPoint > info2.inPoint)
					return 1;
				if(info1.outPoint < info2.outPoint)
					return -1;
				else if(info1.outPoint > info2.outPoint)
					return 1;
				return 0;
			}
		}
}
