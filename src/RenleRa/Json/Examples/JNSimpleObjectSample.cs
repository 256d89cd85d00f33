/*
 * Round-trips a sample model through Json.NET, serializing it to a string and back, then logs the
 * list count; the count is 4 when all four ints survive the trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenleRa.Json.Examples;
using Newtonsoft.Json;

namespace RenleRa.Json.Examples
{
	public class JNSimpleObjectSample
	{
		public void Sample()
		{
			JNSimpleObjectModel obj = new JNSimpleObjectModel
			{
				IntValue = 5,
				FloatValue = 4.98f,
				StringValue = "Simple Object",
				IntList = new List<int>{4,7,25,34},
				ObjectType = JNObjectType.BaseClass
			};

			String jsonString = JsonConvert.SerializeObject(obj);
			JNSimpleObjectModel des = JsonConvert.DeserializeObject<JNSimpleObjectModel>(jsonString);
			UnityEngine.Debug.Log(des.IntList.Count);
		}
	}
}
