/*
 * A plain class of public fields: an int, a float, a string, an int list and a one-value enum.
 */
using System.Collections.Generic;

namespace RenleRa.Json.Examples
{
	public enum JNObjectType
	{
		BaseClass
	}

	public class JNSimpleObjectModel
	{
		public int IntValue;
		public float FloatValue;
		public string StringValue;
		public List<int> IntList;
		public JNObjectType ObjectType;
	}
}
