// Stand-in for the host program's plug-in contract: the host creates each IDrawMethod and registers its action under each type name.
using System;
using System.Collections.Generic;

namespace MainFormWithIterface
{
	public interface IDrawMethod
	{
		(string[] sType, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
	}
}
