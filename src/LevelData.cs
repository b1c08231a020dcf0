/*
 * Serializable record of one level: its number, its experience value and its list of rewards.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

[Serializable]
public class LevelData
{
   public int level;
   public int exp;
   [XmlArray("RewardList"),XmlArrayItem("Reward")]
   public List<Reward> RewardList = new List<Reward>();
}
