/*
 * Parses the "solutions" XML resource in Start and keeps its Level elements. getLevelSolution then
 * fills LevelSolution with the first-node value of each child of a 1-based level, so Start must
 * have run first.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

[System.Serializable]
public class Solution : MonoBehaviour
{
    public static List<string> LevelSolution = new List<string>();
    private static XmlNodeList levels;
    // Use this for initialization
    void Start()
    {

        TextAsset textAsset = (TextAsset)Resources.Load("solutions", typeof(TextAsset));
        XmlDocument xmldoc = new XmlDocument();
        // Disables resolving external DTDs and entities while parsing.
        xmldoc.XmlResolver = null;
        xmldoc.LoadXml(textAsset.text);
        levels = xmldoc.GetElementsByTagName("Level");
    }

    public static void getLevelSolution(int level)
    {
        LevelSolution.Clear();
        foreach (XmlNode step in levels[level - 1])
        {
            LevelSolution.Add(step.FirstChild.Value);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
