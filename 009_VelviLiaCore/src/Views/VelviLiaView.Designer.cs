using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using VelviLia.Core.Adapters;
using VelviLia.Core.Configuration;
using VelviLia.Core.Presenters;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.Preferences;
using ClientAutomationCommon.Core;
using VelviLia.Core.Utils;

namespace VelviLia.Core.Views;

partial class VelviLiaView
{
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (!_isLicenseExpired)
            {
                base.Dispose(disposing);
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
                this.SuspendLayout();
                // 
                // VelviLiaView
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Name = "VelviLiaView";
                this.Size = new System.Drawing.Size(1000, 384);
                this.ResumeLayout(false);
                this.PerformLayout();
        }

        #endregion
}
