using VelviLia.Core.Adapters;
using VelviLia.Core.Configuration;
using VelviLia.Core.Events;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Windows.Forms;

namespace VelviLia.Core.Views;

partial class InternetExplorerWebBrowser
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.internalWebBrowser = new System.Windows.Forms.WebBrowser();
        this.SuspendLayout();
        // 
        // internalWebBrowser
        // 
        this.internalWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
        this.internalWebBrowser.Location = new System.Drawing.Point(0, 0);
        this.internalWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
        this.internalWebBrowser.Name = "internalWebBrowser";
        this.internalWebBrowser.Size = new System.Drawing.Size(707, 669);
        this.internalWebBrowser.TabIndex = 0;
        // 
        // InternetExplorerWebBrowser
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.internalWebBrowser);
        this.Name = "InternetExplorerWebBrowser";
        this.Size = new System.Drawing.Size(707, 669);
        this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.WebBrowser internalWebBrowser;
}
