/*
 * Implements the base browser contract over the WinForms WebBrowser, forwarding Url, Navigate and
 * ObjectForScripting to the designer-created internalWebBrowser. Messages reach the page by
 * rewriting a script element in the document head and then invoking the function it defines.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using log4net;
using VelviLia.Core.Adapters;
using VelviLia.Core.Configuration;
using VelviLia.Core.Events;
using Newtonsoft.Json;
using Timer = System.Threading.Timer;

namespace VelviLia.Core.Views;

public partial class InternetExplorerWebBrowser : ClientAutomationBaseWebBrowser
{
    /// <summary>
    /// Fixed per instance, so that every post rewrites the same script element instead of adding a
    /// new one.
    /// </summary>
    private Guid _postMessageScriptId = Guid.NewGuid();

    // Constructor
    public InternetExplorerWebBrowser()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The uri only reaches the base constructor, which sets the "default" strategy key; no
    /// navigation starts until Navigate or Url is used.
    /// </summary>
    public InternetExplorerWebBrowser(string uri) : base(uri)
    {
        InitializeComponent();
    }
        
    public override Uri Url
    {
        get { return internalWebBrowser.Url; }
        set { internalWebBrowser.Url = value; }
    }

    public override void Navigate(Uri uri)
    {
        internalWebBrowser.Navigate(uri);
    }

    public override void Navigate(string uri)
    {
        internalWebBrowser.Navigate(uri);
    }

    public override object ObjectForScripting
    {
        get { return internalWebBrowser.ObjectForScripting; }
        set { internalWebBrowser.ObjectForScripting = value; }
    }
        
    public override void PostMessageToBrowser(string messageType, string messageData)
    {
        // Without a loaded document, the message is dropped.
        if (internalWebBrowser.Document != null)
        {
            HtmlElement docHead = internalWebBrowser.Document.GetElementsByTagName("head")[0];
    
            // If we have not created the script element, make one
            HtmlElement scriptAlreadyPresent =
                internalWebBrowser.Document.GetElementById(_postMessageScriptId.ToString() ?? "");
    
            if (scriptAlreadyPresent == null)
            {
                scriptAlreadyPresent = internalWebBrowser.Document.CreateElement("script");
                scriptAlreadyPresent.Id = _postMessageScriptId.ToString();
                docHead.AppendChild(scriptAlreadyPresent);
            }

            var plain = new Dictionary<string, string>()
        {
            { "type", messageType },
            { "data", messageData }
        };

            // The payload is serialized into the function body as a literal and posted to any
            // origin ('*'). Redefining the function before each InvokeScript makes it carry the
            // latest message.
            scriptAlreadyPresent.InnerText = "function postMessageFromDotNet() { window.postMessage(" + JsonConvert.SerializeObject(plain)  + ", '*') }";
            internalWebBrowser.Document.InvokeScript("postMessageFromDotNet");
        }
    }
        
    // Override explicit Dispose to do stuff specific to the contained WebBrowser
    protected override void InternalDispose(bool disposing)
    {
    }
}
