/*
 * XML-serializable list of StageData, read from the root "StageDataBase" with one "StageData"
 * element per entry. The lookups return the first entry that matches, or null or an empty string
 * when the list is null or nothing matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SelneRa;
using System.Xml.Serialization;

namespace SelneRa
{
	#region STAGE DATABASE
	[XmlRoot("StageDataBase")]
	public class StageDatabase
	{
	
		[XmlElement("StageData")]
		public List<StageData> StageDataList; 	
	
		public StageDatabase()
		{
		}
		
		
		//Function to get Stage Data From ID
		public StageData GetStageDataFromID(string id)
		{
			// Compares id with the stage's enum name, case-sensitively, for example "Junior".
			if(StageDataList != null)
				return StageDataList.Find(item => item.stage.ToString().Equals(id));
				
			return null;
		}
		
		
		//Function to get Stage Data From Stage
		public StageData GetStageDataFromStage(Stage inStage)
		{
			
			if(StageDataList != null)
			{
				return StageDataList.Find(item => item.stage == inStage);
			}
			
			return null;
		}
		
		
		/// <summary>
		/// Returns the matching entry's _DisplayName.
		/// </summary>
		public string GetDisaplayName(Stage inStage)
		{
			if(StageDataList != null)
			{
				foreach(StageData item in StageDataList)
				{
					if (item.stage == inStage)
						return item._DisplayName;	
				}
			}
			return string.Empty;
		}
	}
	#endregion
	
}
