/*
 * Holds UI strings for French, English and Spanish, parsed from the traductions XML in Resources,
 * and returns the string for a key in the current language. Both constructors fill all three
 * dictionaries up front, so changing language later only changes which dictionary is read.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class LangSelector
{
    private string currentLanguage;
    private XmlDocument xmlDocument;

    private Dictionary<string, string> lang_fr_FR;
    private Dictionary<string, string> lang_en_US;
    private Dictionary<string, string> lang_es_ES;

    public LangSelector(string lang)
    {
        xmlDocument = new XmlDocument();
        lang_fr_FR = new Dictionary<string, string>();
        lang_en_US = new Dictionary<string, string>();
        lang_es_ES = new Dictionary<string, string>();

        currentLanguage = lang;

        InitLanguages();
    }

    public LangSelector()
    {
        xmlDocument = new XmlDocument();
        lang_fr_FR = new Dictionary<string, string>();
        lang_en_US = new Dictionary<string, string>();
        lang_es_ES = new Dictionary<string, string>();

        currentLanguage = "english";

        InitLanguages();
    }

    private void InitLanguages()
    {
        //Load the xml file and get its content
        var myTextAsset = (TextAsset)Resources.Load("traductions", typeof(TextAsset));
        // With no resolver, external resources such as DTDs are not fetched while parsing.
        xmlDocument.XmlResolver = null;
        // After parsing, the root's first, second and third children must hold the French, English
        // and Spanish entries in that order. Each entry's name attribute becomes the key and its
        // text the value, and a repeated name makes Dictionary.Add throw.
        xmlDocument.LoadXml(myTextAsset.text);

        //Read the traductions of the lang_fr_FR
        foreach (XmlNode node in xmlDocument.DocumentElement.ChildNodes[0].ChildNodes)
            lang_fr_FR.Add(node.Attributes["name"].Value, node.InnerText);

        //Read the traductions of the lang_en_US
        foreach (XmlNode node in xmlDocument.DocumentElement.ChildNodes[1].ChildNodes)
            lang_en_US.Add(node.Attributes["name"].Value, node.InnerText);

        //Read the traductions of the lang_es_ES
        foreach (XmlNode node in xmlDocument.DocumentElement.ChildNodes[2].ChildNodes)
            lang_es_ES.Add(node.Attributes["name"].Value, node.InnerText);
    }


    public string GetStringResource(string key)
    {
        // A key missing from the chosen dictionary throws KeyNotFoundException, while an
        // unrecognised language name returns the fixed error text instead.
        switch (currentLanguage)
        {
            case "french":
                return lang_fr_FR[key];

            case "english":
                return lang_en_US[key];

            case "spanish":
                return lang_es_ES[key];

            default:
                return "Erreur : unknown language";
        }
    }

    public void SetLanguage(string language)
    {
        // Accepts any string, but only french, english and spanish match a case in
        // GetStringResource.
        currentLanguage = language;
    }
}
