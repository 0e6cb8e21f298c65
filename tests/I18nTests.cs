using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Xunit;

public class I18nTests
{
    [Fact]
    public void Each_UI_language_that_i18n_lists_reads_a_file_of_its_own()
    {
        var ui = Thread.CurrentThread.CurrentUICulture;
        var read = new HashSet<string>();
        try
        {
            // A missing file throws, and one with no entries leaves the dialogs in English. enu.xml,
            // read first each time, holds a comment among its entries, which is skipped.
            foreach (var culture in CultureInfo.GetCultures(CultureTypes.AllCultures))
            {
                Thread.CurrentThread.CurrentUICulture = culture;
                if (new i18n("ASCOM.Alsavel.").local)
                    read.Add(culture.ThreeLetterWindowsLanguageName.ToLower());
            }
        }
        finally
        {
            Thread.CurrentThread.CurrentUICulture = ui;
        }
        Assert.Equal(26, read.Count);
    }
}
