/*
 * Custom panel presenter for the web panel. Its constructor stores whether the licence was found
 * expired and subscribes to the application's document changes. OnConfigure resolves a start
 * address, passes it to the browser singleton, and registers the startup-URL and force-URL
 * document properties if they are missing. NavigateUrl drives the view's browser.
 * OnDocumentChanged re-subscribes the shared application adapter and re-navigates when the browser
 * shows a blank address.
 */
using log4net;

using log4net.Appender;
using log4net.Core;

using ClientAutomationCommon.Core;

using VelviLia.Core.Adapters;
using VelviLia.Core.Context;
using VelviLia.Core.Utils;
using VelviLia.Core.Views;

using Microsoft.Web.WebView2.Core;

using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Application.Layout;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Data.Columns;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Framework.DocumentModel;
using Spotfire.Dxp.Framework.Library;
using Spotfire.Dxp.Framework.Persistence;
using Spotfire.Dxp.Framework.Preferences;

using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace VelviLia.Core.Presenters
{
    [Serializable]
    [PersistenceVersion(1, 0)]
    public sealed class VelviLiaPresenter : CustomPanel
    {
        private static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set once by the factory from its licence check; the presenter only stores it.
        /// </summary>
        public bool IsLicenseExpired { get; }

        /// <summary>
        /// Assigned from outside and null until a view is attached, which is why NavigateUrl and
        /// OnDocumentChanged both test it.
        /// </summary>
        public VelviLiaView View
        {
            get { return view; }
            set
            {
                view = value;
                // A presenter restored from a saved document was not built by the constructor, so
                // it subscribes to the document changes when its view attaches.
                if (value != null && SpotfireApplication == null)
                {
                    SpotfireApplication = Context.GetService<AnalysisApplication>();
                    SpotfireApplication.DocumentChanged += OnDocumentChanged;
                }
            }
        }

        private VelviLiaView view;

        public AnalysisApplication SpotfireApplication
        {
            get; private set;
        }

        public VelviLiaPresenter(bool isLicenseExpired)
        {
            IsLicenseExpired = isLicenseExpired;
            // Context must already be usable inside the constructor, because the application
            // service is fetched and its DocumentChanged event is subscribed before the
            // constructor returns.
            SpotfireApplication = Context.GetService<AnalysisApplication>();
            SpotfireApplication.DocumentChanged += OnDocumentChanged;
        }

        /// <summary>
        /// The start address is decided in order, each later step overwriting the earlier one.
        /// First the DefaultURL page in the html folder beside the assembly. Then the BaseURL
        /// preference if it parses, or the bad-URL page if not. Then the expired-licence page if
        /// the key is rejected or its check throws. Then a non-blank startup property of the
        /// document. Finally the BaseURL again whenever it parses. The last value reached becomes
        /// the initial value of a newly created startup property.
        /// </summary>
        protected override void OnConfigure()
        {
            base.OnConfigure();

            DataManager dm = Context.GetService<DataManager>();
            PreferenceManager pm = Context.GetService<PreferenceManager>();

            string typename = VelviLiaApplicationContext.MashupStartupUrlPropertyName;

            // setting defaults in case we've got no xml file: the default url and the true base Url
            string defaultUrl = System.Reflection.Assembly.GetExecutingAssembly().Location;
            // Takes the assembly's folder, then appends the html folder and the file name, the
            // backslashes made the platform's separator. For example, C:\Plugins\X.dll with a
            // DefaultURL of page.htm gives C:\Plugins\html\page.htm, and GetFullPath then
            // normalises any relative segments.
            defaultUrl = (System.IO.Path.GetDirectoryName(defaultUrl) + "\\html\\" + ResourcesHelper.DefaultURL).Replace('\\', System.IO.Path.DirectorySeparatorChar);
            defaultUrl = System.IO.Path.GetFullPath(defaultUrl);

            // And the license
            string licenseKey = "";

            // The property reads and additions run inside one transaction, so any new document
            // properties are added as a single change.
            Transactions.ExecuteTransaction(() =>
            {
                // first determine startup URL from preferences
                DataPropertyRegistry dataPropertyRegistry = dm.Properties;

                if (pm.PreferenceExists<Preference>())
                {
                    Preference p = pm.GetPreference<Preference>();

                    // Check The url
                    try
                    {
                        // new Uri throws for a null, empty, malformed or relative BaseURL, and the
                        // outer catch then chooses the bad-URL page.
                        string uri = new Uri(p.BaseURL).ToString();

                        // take the base URL
                        defaultUrl = uri;

                        // Check the license
                        licenseKey = p.LicenseKey;
                        try
                        {
                            // Reached only when the base URL parsed, so a bad URL shows the
                            // bad-URL page even when the licence is also invalid.
                            if (!SeltezoLicensing.CheckLicense.CheckLicenseKey(licenseKey, VelviLiaApplicationContext.LicenceProjectName))
                            {
                                defaultUrl = System.Reflection.Assembly.GetExecutingAssembly().Location;
                                defaultUrl = (System.IO.Path.GetDirectoryName(defaultUrl) + "\\html\\" + ResourcesHelper.ExpiredLicenseKeyURL).Replace('\\', System.IO.Path.DirectorySeparatorChar);
                                defaultUrl = System.IO.Path.GetFullPath(defaultUrl);
                            }
                        }
                        catch (Exception)
                        {
                            defaultUrl = System.Reflection.Assembly.GetExecutingAssembly().Location;
                            defaultUrl = (System.IO.Path.GetDirectoryName(defaultUrl) + "\\html\\" + ResourcesHelper.ExpiredLicenseKeyURL).Replace('\\', System.IO.Path.DirectorySeparatorChar);
                            defaultUrl = System.IO.Path.GetFullPath(defaultUrl);
                        }
                    }
                    catch (Exception)
                    {
                        defaultUrl = System.Reflection.Assembly.GetExecutingAssembly().Location;
                        defaultUrl = (System.IO.Path.GetDirectoryName(defaultUrl) + "\\html\\" + ResourcesHelper.ErrorBaseURL).Replace('\\', System.IO.Path.DirectorySeparatorChar);
                        defaultUrl = System.IO.Path.GetFullPath(defaultUrl);
                    }

                    DataProperty pr;
                    // A startup property saved in the document replaces the preference-based
                    // pages, and a non-blank value is pushed to the browser singleton. A value
                    // that is not an absolute URI is only logged.
                    if (dataPropertyRegistry.TryGetProperty(DataPropertyClass.Document, VelviLiaApplicationContext.MashupStartupUrlPropertyName, out pr))
                    {
                        try
                        {
                            defaultUrl = pr.Value.ToString();

                            if (!string.IsNullOrWhiteSpace(defaultUrl))
                            {
                                WebBrowserSingleton.SetPanelBrowser(new Uri(defaultUrl), false.ToString(), p);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("Cannot load startup URL : " + pr.Value.ToString(), ex);
                        }
                    }
                    // Runs whether or not the startup property existed, so a parsable BaseURL
                    // replaces defaultUrl and is the last address handed to the browser singleton.
                    // If BaseURL does not parse, defaultUrl keeps the startup value or the
                    // fallback page.
                    string baseUrl = pm.GetPreference<Preference>().BaseURL;

                    try
                    {
                        WebBrowserSingleton.SetPanelBrowser(new Uri(baseUrl), false.ToString(), p);
                        defaultUrl = baseUrl;
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("Cannot load base URL : " + baseUrl, ex);
                    }
                }

                // The startup property is created only when missing, with defaultUrl as its
                // initial value; this method never overwrites an existing one saved in the
                // document.
                if (!dataPropertyRegistry.ContainsProperty(DataPropertyClass.Document, typename))
                {
                    var myProperty = DataProperty.CreateCustomPrototype(
                        typename, defaultUrl, DataType.String, DataProperty.DefaultAttributes);
                    dataPropertyRegistry.AddProperty(DataPropertyClass.Document, myProperty);

                    // The force-URL flag is added only together with a new startup property. It is
                    // stored as the text "false", which GetForceUrl parses back into a bool.
                    if (!dataPropertyRegistry.ContainsProperty(DataPropertyClass.Document, VelviLiaApplicationContext.ForceUrlPropertyName))
                    {
                        var forceUrlProperty = DataProperty.CreateCustomPrototype(
                            VelviLiaApplicationContext.ForceUrlPropertyName, "false", DataType.String, DataProperty.DefaultAttributes);
                        dataPropertyRegistry.AddProperty(DataPropertyClass.Document, forceUrlProperty);
                    }
                }
            });
        }


        #region Serialization Methods

        /// <summary>
        /// Abstract holder with a protected constructor that extends the base panel's property
        /// names, so its names are reached only through the static fields.
        /// </summary>
        public abstract new class PropertyNames : Panel.PropertyNames
        {
            protected PropertyNames() { }

            public static readonly PropertyName baseURL = DocumentNode.PropertyNames.CreatePropertyName("BaseURL");

            public static readonly PropertyName licenceKey = DocumentNode.PropertyNames.CreatePropertyName("Licensekey");

            public static readonly PropertyName expirationperiod = DocumentNode.PropertyNames.CreatePropertyName("PeriodBeforeExpiration");

            public static readonly PropertyName menuitem = DocumentNode.PropertyNames.CreatePropertyName("MenuItemText");

            public static readonly PropertyName startpage = DocumentNode.PropertyNames.CreatePropertyName("StartPaneName");
        }

        /// <summary>
        /// Deserialisation constructor required by the Serializable contract; all restoring is left
        /// to the base class.
        /// </summary>
        private VelviLiaPresenter(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
          : base(info, context)
        {
        }

        /// <summary>
        /// Adds nothing of its own, so only the base panel's state is written.
        /// </summary>
        protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /* All these afterSet Functions have to run for properties set into the xml file */
        private static string BaseURLSetMethod(DocumentNode node)
        {
            VelviLiaPresenter typedNode = (VelviLiaPresenter)node;
            PreferenceObjectService pos = typedNode.Context.GetService<PreferenceObjectService>();
            PreferenceManager pm = typedNode.Context.GetService<PreferenceManager>();

            string result = "";

            // Without a saved preference the result is the bad-URL page beside the assembly, built
            // the same way as in OnConfigure.
            if (pm.PreferenceExists<Preference>())
            {
                result = pm.GetPreference<Preference>().BaseURL;
            }
            else
            {
                result = System.Reflection.Assembly.GetExecutingAssembly().Location;
                result = (System.IO.Path.GetDirectoryName(result) + "\\html\\" + ResourcesHelper.ErrorBaseURL).Replace('\\', System.IO.Path.DirectorySeparatorChar);
                result = System.IO.Path.GetFullPath(result);
            }
            return result;
        }

#endregion

        /// <summary>
        /// A missing view raises an exception that the catch below logs together with the address,
        /// so callers such as the reset tool never see an error.
        /// </summary>
        public void NavigateUrl(string url)
        {
            try
            {
                Logger.Debug("Navigating to URL: " + url);
                if (View != null)
                {
                    View.Browser.Navigate(url);
                }
                else
                {
                    throw new ApplicationException("no view on this presenter");
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error while navigating to url " + url, ex);
            }
        }


        /// <summary>
        /// Does nothing when no document is open or the shared adapter does not exist. The adapter
        /// is unsubscribed first and subscribed again at the end; an exception in between skips the
        /// re-subscribe and is reported both in the log and as an error notification.
        /// </summary>
        private void OnDocumentChanged(object sender, DocumentChangedEventArgs e)
        {
            try
            {
                if (SpotfireApplication.Document != null && SpotfireApplicationAdapter.GetSpotfireApplicationAdapterInstance() != null)
                {
                    // We have to reset the instance between 2 documents to prevent DataTableMatcher to fail
                    SpotfireApplicationAdapter.GetSpotfireApplicationAdapterInstance().UnsubscribeToDocumentEvents();

                    DataManager dataManager = SpotfireApplication.Document.Data;

                    // This is a workaround.
                    // I do not undertand why i need this test. This has been reported as a bug by users
                    // View null report is very rare
                    if (View != null && View.Browser != null)
                    {
                        // If the Web Panel is visible. But, that's workaround to check that the previous
                        // navigation is ok.
                        if (View.Browser == null ||
                            (View.Browser.Url != null && string.IsNullOrWhiteSpace(View.Browser.Url.OriginalString)))
                        {
                            // The panel is sent to the document's homepage only when the browser's
                            // current Url is present but blank. A null Url, or any real address,
                            // is left as it is.
                            NavigateUrl(dataManager.GetWebPanelHomepageUrl(SpotfireApplication).AbsoluteUri);
                        }
                    }
                    SpotfireApplicationAdapter.GetSpotfireApplicationAdapterInstance().SubscribeToDocumentEvents();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("On document changed event error: ", ex);
                SpotfireApplication.GetService<NotificationService>().AddErrorNotification(" " + VelviLiaApplicationContext.PanelTitle + " error",
                  "On document changed event error", ex.ToString());
            }
        }
    }
}
