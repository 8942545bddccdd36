using System;
using System.Net;
using System.Xml;
using System.Xml.Linq;
using BatchImageResizer.Business.EventArguments;

namespace BatchImageResizer.Business
{
    /// <summary>
    /// Performs one asynchronous check per DoCheck call; the event is raised only when the download
    /// succeeds, the name matches and the file holds a version and an update address.
    /// </summary>
    public class NewVersionChecker
    {
        #region members

        private string _Url;
        private string _ApplicationName;
        private Version _MainProgramVersion; 
        #endregion

        public NewVersionChecker(string aUrl, string aApplicationName, Version aMainProgramVersion)
        {
            //Set fields
            _Url = aUrl;
            _ApplicationName = aApplicationName;
            _MainProgramVersion = aMainProgramVersion;
        }

        #region methods

        public void DoCheck()
        {
            // Disposing the client right after starting the request does not cancel the pending
            // download.
            using (WebClient webClient = new WebClient())
            {
                webClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(WebClient_DownloadStringCompleted);
                //Async, so user can cancel the resize process
                webClient.DownloadStringAsync(new Uri(_Url));
            }
        }

        #endregion

        #region events

        private void WebClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            //Check for succes
            if (e.Error == null) //Error exceptions seamed odd when I tested them. Sometimes an exception, sometimes not...
            {
                if (!String.IsNullOrWhiteSpace(e.Result))
                {
                    //Find updateinfo element
                    XElement updateInfoElement = null;
                    try { updateInfoElement = XDocument.Parse(e.Result).Element("updateinfo"); }
                    catch (XmlException) { } //Not an XML file: no event

                    //Check application name; another application's file raises no event
                    if ((updateInfoElement != null) && ((string)updateInfoElement.Attribute("applicationname") == _ApplicationName))
                    {
                        //Get sub actual info elements
                        XElement versionElement = updateInfoElement.Element("version");
                        XElement releaseDateElement = updateInfoElement.Element("releasedate");
                        XElement updateUrlElement = updateInfoElement.Element("updateurl");

                        //Check if new version is available
                        Version availableVersion;
                        // Only a strictly higher version counts as new: 1.2.0 against 1.1.9 gives
                        // true, equal versions give false.
                        if ((_OnNewVersionChecked != null) && (updateUrlElement != null) && Version.TryParse((string)versionElement, out availableVersion))
                        {
                            int compareResult = availableVersion.CompareTo(_MainProgramVersion);
                            _OnNewVersionChecked(this, new NewVersionCheckedEventArgument((compareResult > 0), versionElement.Value, updateUrlElement.Value));
                        }
                    }
                }
            }
        }

        private event EventHandler<NewVersionCheckedEventArgument> _OnNewVersionChecked;
        public event EventHandler<NewVersionCheckedEventArgument> OnNewVersionChecked
        {
            add { _OnNewVersionChecked += value; }
            remove { _OnNewVersionChecked -= value; }
        }

        #endregion
    }
}
