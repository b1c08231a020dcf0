/*
 * Keeps localized strings in a static dictionary loaded for one language. It also keeps a
 * comma-separated word list that FilterWords masks, and formats numbers with separators chosen by
 * the language. Until LoadAllTexts has run, GetText returns each id unchanged.
 */
using UnityEngine;
using Newtonsoft.Json;
using System.Collections.Generic;

public class TextData
{
	public string id;
	public string stringText;
}

public static class TextManager
{
	public static Dictionary<string, string> TextCollection = new Dictionary<string, string>();
	public static List<string> DirtyWords = new List<string>();
	public static string DEFAULT_LANGUAGE = "en";
    public static int lastOpTime = 0;

	public static string ShortenNumber(int score)
	{
		int scoreToShow = score;
		string strMod = string.Empty;
		
		// Above 999999 the value is divided by a million, and above 99999 by a thousand,
		// truncating. For example, 1234567 becomes 1 plus MILLION_CODE, 250000 becomes 250 plus
		// THOUSAND_CODE, and 99999 stays "99,999" in English.
		scoreToShow = score > 99999 ? (score > 999999 ? score / 1000000: score / 1000 ) : score;
		strMod = score > 99999 ? (score > 999999 ? TextManager.GetText("MILLION_CODE") : TextManager.GetText("THOUSAND_CODE")) : string.Empty;

		System.Globalization.NumberFormatInfo nf = new System.Globalization.NumberFormatInfo();
		nf.NumberDecimalDigits = 0;
		nf.NumberDecimalSeparator = GetDecimalSeparator();
		nf.NumberGroupSeparator = GetNumberGroupSeparator();
		return scoreToShow.ToString( "N", nf ) + strMod;
	}
	
	public static string GetNumberGroupSeparator()
	{
		// "id" swaps the roles: dot for grouping, comma for decimals.
		if( DEFAULT_LANGUAGE == "id" )
		{
			return ".";
		}
		
		return ",";
	}
	
	public static string GetDecimalSeparator()
	{
		if( DEFAULT_LANGUAGE == "id" )
		{
			return ",";	
		}

		return ".";
	}

    public static string CutString(string inStr, string charCut = "(")
    {
        // Returns the text before the first match, e.g. "Score (x)" gives "Score ". The input is
        // returned whole when there is no match.
        int pos = inStr.IndexOf(charCut);
        if (pos < 0) return inStr;

        return inStr.Substring(0, pos);
    }

	public static string GetText(string id, string replace = "")
	{
		if(TextCollection.ContainsKey(id)){
			string textString = TextCollection[id];
			
			if(!string.IsNullOrEmpty(replace)){
				// Every "___" placeholder is replaced, but only when a non-empty replacement is
				// given.
				textString = textString.Replace("___",replace);
			}

			return textString;
		}else{
			return id;
		}
	}
	
	public static void LoadAllTexts(bool bClear = true)
	{
		// A saved language overrides DEFAULT_LANGUAGE only if it is non-empty.
		if( PlayerPrefs.GetString( "BULUTANGKIS_LANGUAGE", string.Empty ).Length > 0 )
		{
			DEFAULT_LANGUAGE = PlayerPrefs.GetString( "BULUTANGKIS_LANGUAGE", string.Empty );
		}
		
		Loader<TextData> loader = new Loader<TextData>();
		List<TextData> texts = loader.LoadList("TextCollections_" + DEFAULT_LANGUAGE, true);

		// With bClear false the loads merge. Keys already present keep their first value, because
		// duplicates are skipped.
		if(bClear){
			TextCollection.Clear();
		}

		foreach(TextData text in texts){
			if(!TextCollection.ContainsKey(text.id)){
				// Literal backslash-n sequences in the data become real newlines.
				TextCollection.Add(text.id,text.stringText.Replace("\\n","\n"));
			}
		}
	}

	public static void LoadDirtyWords()
	{
		Object CSVFile = Resources.Load( "kotor_" + DEFAULT_LANGUAGE + "" );
		TextAsset ta = CSVFile as TextAsset;

		// The file is split on commas only, with no trimming.
		DirtyWords = new List<string>( ta.ToString().Split( new char[]{','} ) );
	}

	public static string FilterWords( string text )
	{
		if( ApplicationManager.BolehSwearing )
		{
			return text;
		}

		// The output is lowercased even when nothing matches. lastOpTime records the loop's
		// duration in milliseconds.
		string filtered = text.ToLower();
        float tsBefore = Time.realtimeSinceStartup;

        for (int i = 0; i < DirtyWords.Count; i++)
        {
            filtered = filtered.Replace( DirtyWords[i], "***" );
        }
        lastOpTime = (int)((Time.realtimeSinceStartup - tsBefore)*1000);

		return filtered;
	}
}
