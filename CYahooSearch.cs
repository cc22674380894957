/*
 * Runs a Yahoo web search for a keyword, or opens a Yahoo home page when the keyword is empty. Two
 * parallel switch tables choose the search address and the home address from the configured
 * country code, falling back to the US addresses. A query is opened through the program at
 * Constants.strurDriveSentryBayFullPath, while the home page is opened through the shell's default
 * handler for the address. Every failure is swallowed inside DoSearch.
 */
using System;

using urDrive.Utility;
using System.Windows.Forms;

using urDrive.HistoryManager;

namespace urDrive
{
    /// <summary>
    /// Yahoo Local Search
    /// </summary>
    public class CYahooSearch : CSearchBase
    {
        #region Constrtuctor
        public CYahooSearch()
            : base()
        {
        }
        #endregion

        #region Search
        public override void DoSearch(string keyWord, WindowsFormsControlLibrary.SearchType searchType)
        {
            try
            {

                // Only "" counts as empty here. A null keyword goes to the other branch, where
                // UrlEncode(null) yields null; that concatenates as nothing, so the query is sent
                // with an empty p value.
                if (keyWord == "" || keyWord == string.Empty)
                {
                    System.Diagnostics.Process.Start(GetYahooHomeWebURL());
                }
                else
                {
                    // The keyword is URL-encoded into the p parameter; for example "red car"
                    // becomes "red+car" after the search address and "?p=". If the launch fails,
                    // for example because the executable is missing, the catch below swallows the
                    // error.
                    string url = this.GetYahooSearchWebURL() + "?p=" + System.Web.HttpUtility.UrlEncode(keyWord) + "&ei=UTF-8&fr=chr-melrito ";
                    System.Diagnostics.Process.Start(Constants.strurDriveSentryBayFullPath, url);
                }

            }
            catch
            {

            }
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Lowercases the configured country, so "DE" and "de" hit the same case. Each listed code
        /// selects its regional search host, and "us" or any unlisted code such as "xx" falls back
        /// to the main search host. A null Country makes ToLower throw, and the catch in DoSearch
        /// absorbs that exception.
        /// </summary>
        private string GetYahooSearchWebURL()
        {
            string yahooWebURL = "http://search.yahoo.com/search";

            switch (AppCommon.DataPool.AppConfigData.Country.ToLower())
            {
                case "ar":
                    yahooWebURL = "http://ar.search.yahoo.com/search";
                    break;
                case "au":
                    yahooWebURL = "http://au.search.yahoo.com/search";
                    break;
                case "at":
                    yahooWebURL = "http://at.search.yahoo.com/search";
                    break;
                case "br":
                    yahooWebURL = "http://br.search.yahoo.com/search";
                    break;
                case "ca":
                    yahooWebURL = "http://ca.search.yahoo.com/search";
                    break;
                case "qc":
                    yahooWebURL = "http://qc.search.yahoo.com/search";
                    break;
                case "cl":
                    yahooWebURL = "http://cl.search.yahoo.com/search";
                    break;
                case "co":
                    yahooWebURL = "http://co.search.yahoo.com/search";
                    break;
                case "dk":
                    yahooWebURL = "http://dk.search.yahoo.com/search";
                    break;
                case "fi":
                    yahooWebURL = "http://fi.search.yahoo.com/search";
                    break;
                case "fr":
                    yahooWebURL = "http://fr.search.yahoo.com/search";
                    break;
                case "de":
                    yahooWebURL = "http://de.search.yahoo.com/search";
                    break;
                case "hk":
                    yahooWebURL = "http://hk.search.yahoo.com/search";
                    break;
                case "in":
                    yahooWebURL = "http://in.search.yahoo.com/search";
                    break;
                case "id":
                    yahooWebURL = "http://id.search.yahoo.com/search";
                    break;
                case "it":
                    yahooWebURL = "http://it.search.yahoo.com/search";
                    break;
                case "kr":
                    yahooWebURL = "http://kr.search.yahoo.com/search";
                    break;
                case "mx":
                    yahooWebURL = "http://mx.search.yahoo.com/search";
                    break;
                case "nl":
                    yahooWebURL = "http://nl.search.yahoo.com/search";
                    break;
                case "nz":
                    yahooWebURL = "http://nz.search.yahoo.com/search";
                    break;
                case "no":
                    yahooWebURL = "http://no.search.yahoo.com/search";
                    break;
                case "pe":
                    yahooWebURL = "http://pe.search.yahoo.com/search";
                    break;
                case "sg":
                    yahooWebURL = "http://sg.search.yahoo.com/search";
                    break;
                case "es":
                    yahooWebURL = "http://es.search.yahoo.com/search";
                    break;
                case "se":
                    yahooWebURL = "http://se.search.yahoo.com/search";
                    break;
                case "ch":
                    yahooWebURL = "http://ch.search.yahoo.com/search";
                    break;
                case "tw":
                    yahooWebURL = "http://tw.search.yahoo.com/search";
                    break;
                case "th":
                    yahooWebURL = "http://th.search.yahoo.com/search";
                    break;
                case "uk":
                    yahooWebURL = "http://uk.search.yahoo.com/search";
                    break;
                case "us":
                    yahooWebURL = "http://search.yahoo.com/search";
                    break;
                case "vn":
                    yahooWebURL = "http://vn.search.yahoo.com/search";
                    break;
                case "ve":
                    yahooWebURL = "http://ve.search.yahoo.com/search";
                    break;

                default:
                    yahooWebURL = "http://search.yahoo.com/search";
                    break;

            }

            return yahooWebURL;
        }
        /// <summary>
        /// Uses the same country codes as GetYahooSearchWebURL, so a new country needs a case in
        /// both switches. Every path of this switch, default included, assigns a home page, so the
        /// initial value is always replaced. Both "us" and any unlisted code get the US home page,
        /// and a null Country throws here just as it does in the search method.
        /// </summary>
        private string GetYahooHomeWebURL()
        {

            string yahooHomeWebURL = "http://search.yahoo.com/search";

            switch (AppCommon.DataPool.AppConfigData.Country.ToLower())
            {
                case "ar":
                    yahooHomeWebURL = "http://ar.yahoo.com/";
                    break;
                case "au":
                    yahooHomeWebURL = "http://au.yahoo.com/";
                    break;
                case "at":
                    yahooHomeWebURL = "http://at.yahoo.com/";
                    break;
                case "br":
                    yahooHomeWebURL = "http://br.yahoo.com/";
                    break;
                case "ca":
                    yahooHomeWebURL = "http://ca.yahoo.com/";
                    break;
                case "qc":
                    yahooHomeWebURL = "http://qc.yahoo.com/";
                    break;
                case "cl":
                    yahooHomeWebURL = "http://cl.yahoo.com/";
                    break;
                case "co":
                    yahooHomeWebURL = "http://co.yahoo.com/";
                    break;
                case "dk":
                    yahooHomeWebURL = "http://dk.yahoo.com/";
                    break;
                case "fi":
                    yahooHomeWebURL = "http://fi.yahoo.com/";
                    break;
                case "fr":
                    yahooHomeWebURL = "http://fr.yahoo.com/";
                    break;
                case "de":
                    yahooHomeWebURL = "http://de.yahoo.com/";
                    break;
                case "hk":
                    yahooHomeWebURL = "http://hk.yahoo.com/";
                    break;
                case "in":
                    yahooHomeWebURL = "http://in.yahoo.com/";
                    break;
                case "id":
                    yahooHomeWebURL = "http://id.yahoo.com/";
                    break;
                case "it":
                    yahooHomeWebURL = "http://it.yahoo.com/";
                    break;
                case "kr":
                    yahooHomeWebURL = "http://kr.yahoo.com/";
                    break;
                case "mx":
                    yahooHomeWebURL = "http://mx.yahoo.com/";
                    break;
                case "nl":
                    yahooHomeWebURL = "http://nl.yahoo.com/";
                    break;
                case "nz":
                    yahooHomeWebURL = "http://nz.yahoo.com/";
                    break;
                case "no":
                    yahooHomeWebURL = "http://no.yahoo.com/";
                    break;
                case "pe":
                    yahooHomeWebURL = "http://pe.yahoo.com/";
                    break;
                case "sg":
                    yahooHomeWebURL = "http://sg.yahoo.com/";
                    break;
                case "es":
                    yahooHomeWebURL = "http://es.yahoo.com/";
                    break;
                case "se":
                    yahooHomeWebURL = "http://se.yahoo.com/";
                    break;
                case "ch":
                    yahooHomeWebURL = "http://ch.yahoo.com/";
                    break;
                case "tw":
                    yahooHomeWebURL = "http://tw.yahoo.com/";
                    break;
                case "th":
                    yahooHomeWebURL = "http://th.yahoo.com/";
                    break;
                case "uk":
                    yahooHomeWebURL = "http://uk.yahoo.com/";
                    break;
                case "us":
                    yahooHomeWebURL = "http://us.yahoo.com/";
                    break;
                case "vn":
                    yahooHomeWebURL = "http://vn.yahoo.com/";
                    break;
                case "ve":
                    yahooHomeWebURL = "http://ve.yahoo.com/";
                    break;

                default:
                    yahooHomeWebURL = "http://us.yahoo.com/";
                    break;

            }



            return yahooHomeWebURL;

        }
        #endregion
    }
}
