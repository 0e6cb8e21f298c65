/*
 * Loads id-to-text tables from XML resources embedded in the executing assembly. The English table
 * is always attempted, and a local one is loaded only when the UI culture's three-letter Windows
 * language name is in a fixed list. Lookups try the local table first and fall back to English,
 * returning null if neither has the id.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Collections.Generic;
using System.Threading;

internal class i18n
{
    private Dictionary<string, string> en_; // English/fail-safe
    private Dictionary<string, string> local_; // Culture dependent.

    public i18n(string ns)
    {
        en_ = new Dictionary<string, string>();
        // If English fails to load, en_ becomes null and no local table is tried, so every fromid
        // call returns null.
        if (!loadxml(en_, ns + "Resources.enu.xml"))
        {
            en_ = null;
            return;
        }

        // For example, a German UI culture gives "DEU", lowered to "deu", which selects
        // Resources.deu.xml.
        string lang = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName.ToLower();
        string[] cl = { "chs", "cht", "fra", "deu", "rus", "jpn", "kor",
            "hun", "plk", "trk", "ind", "msl", "esp", "ita", "ptb", "nld",
            "rom", "sve", "fin", "ell", "vit", "tha", "ara", "far", "cat", "ukr"};

        foreach (string s in cl) {
            if (lang == s) {
                local_ = new Dictionary<string, string>();
                // A failed local load leaves local_ null, so the local property reports false.
                if (!loadxml(local_, ns + "Resources." + lang + ".xml")) local_ = null;
                break;
            }
        }
    }

    public bool local
    {
        get { return local_ != null; }
    }

    public string fromid(string id)
    {
        string str = null;
        // An id missing locally but present in English returns the English value; one found in
        // neither table returns null.
        if (local_ != null && local_.TryGetValue(id, out str)) return str;
        if (en_ != null) en_.TryGetValue(id, out str);
        return str;
    }

    private bool loadxml(Dictionary<string, string> dir, string filename)
    {
        XmlDocument doc = new XmlDocument();
        // With no resolver, external entities or DTDs the document references are not fetched.
        doc.XmlResolver = null;
        using (Stream st = Assembly.GetExecutingAssembly().GetManifestResourceStream(filename))
            doc.Load(st);
        XmlNode nd = doc.SelectSingleNode("i18n");
        if (nd == null) return false;

        XmlNodeList l = nd.ChildNodes;
        if (l == null || l.Count == 0) return false;

        for (int i = 0; i < l.Count; ++i)
        {
            XmlAttributeCollection al = (l.Item(i)).Attributes;
            // Elements need at least two attributes; a comment or text node has none (null) and
            // is skipped. Only entries whose id and val are both non-empty are added. A repeated
            // id makes Add throw.
            if (al != null && al.Count >= 2)
            {
                XmlAttribute xidid = al["id"];
                if (xidid != null && xidid.Value.Length > 0)
                {
                    XmlAttribute xidval = al["val"];
                    if (xidval != null && xidval.Value.Length > 0)
                        dir.Add(xidid.Value, xidval.Value);
                }
            }
        }
        // A file whose entries were all rejected counts as a failed load.
        return dir.Count > 0;
    }
}
