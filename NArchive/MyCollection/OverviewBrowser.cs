/*
 * Shows a set of collection objects as a strip of clickable thumbnails in an embedded browser and
 * opens an object form when one is clicked. RefreshOverview hands CollectionObjects to LoadPage.
 * LoadPage builds the HTML on a background thread and passes it to the browser on the UI thread.
 * Meanwhile a loading overlay stays in front until that thread ends. Navigation to fragments
 * starting with "#mc:" is caught and cancelled, and "#mc:inv:" carries the inventory number to
 * open.
 */
using NArchive;
using NArchiveForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace MyCollection
{
    public class OverviewBrowser : UserControl
    {
        #region Properties
        private string section;
        public string Section { get => section; set => section = value; }
        List<CollectionObject> collectionObjects;
        /// <summary>
        /// The objects shown
        /// </summary>
        public List<CollectionObject> CollectionObjects { get => collectionObjects; set => collectionObjects = value; }
        #endregion
        private ArchivBrowser archivBrowser1;
        private LoadControl loadControl1;
        private IContainer components = null;

        public OverviewBrowser()
        {
            InitializeComponent();
            // The loading overlay is added first, so the browser must be raised to be visible at
            // start.
            archivBrowser1.BringToFront();
            archivBrowser1.UseRedirection = false;
            archivBrowser1.Browser.Navigating += Browser_Navigating;
        }

        private void Browser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // The fragment is unescaped so that, for example, "#mc:inv:A%2012" yields the
            // inventory number "A 12".
            string fr = Uri.UnescapeDataString( e.Url.Fragment);
            if (fr.StartsWith("#mc:"))
            {
                if (fr.StartsWith("#mc:inv:"))
                {
                    string s = fr.Replace("#mc:inv:", "");
                    ObjectForm f = new ObjectForm(s);
                    f.Show();
                }
                // Every "#mc:" link is cancelled, including unknown ones, so the browser stays on
                // the overview page.
                e.Cancel = true;
            }
        }
        private void LoadPage(List<CollectionObject> ol)
        {
            Thread t = new Thread(() =>
            {
                StringBuilder strb = new StringBuilder("<!DOCTYPE html><html><head><style>.brightness {-webkit-filter: brightness(1.5);filter: brightness(1.5);}</style> </head><body><body link=\"#FFFFFF\" vlink=\"#FFFFFF\" alink=\"#FFFFFF\"> <center>");
                // A null list produces an empty page instead of an exception.
                foreach (var f in ol ?? new List<CollectionObject>())
                {
                    // Only the tooltip text is HTML-encoded; the inventory number is put into the
                    // href so Browser_Navigating can read it back.
                    strb.Append("<a href='#mc:inv:" + f.InventoryNr + "'><img title='(" + f.InventoryNr + ")   " + HttpUtility.HtmlEncode(f.CollectionNr + ": " + f.BasicData.Name) + "' src='" + f.ThumbPath + "' height='100 px'></a>");
                }
                // HTMLPages is set through Invoke because the page is built off the UI thread.
                archivBrowser1.Invoke(new Action(() =>
                {
                    archivBrowser1.HTMLPages = new[] { strb.ToString() };
                }));
            })
            { IsBackground = true };
            t.Start();
            loadControl1.BringToFront();
            // DoEvents lets the UI thread run the pending Invoke and stay responsive, so this loop
            // returns only after the page has been set.
            while (t.IsAlive)
            {
                Application.DoEvents();
            }
            archivBrowser1.BringToFront();
        }
        public void RefreshOverview()
        {
            LoadPage(CollectionObjects);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            archivBrowser1 = new ArchivBrowser();
            loadControl1 = new LoadControl();
            SuspendLayout();
            archivBrowser1.CurrentPage = 0;
            archivBrowser1.Dock = DockStyle.Fill;
            archivBrowser1.HTMLPages = null;
            archivBrowser1.Location = new Point(0, 0);
            archivBrowser1.Name = "archivBrowser1";
            archivBrowser1.Section = null;
            archivBrowser1.Size = new Size(783, 432);
            archivBrowser1.TabIndex = 0;
            archivBrowser1.UseRedirection = false;
            loadControl1.BackColor = Color.Transparent;
            loadControl1.BrightMode = true;
            loadControl1.Dock = DockStyle.Fill;
            loadControl1.Location = new Point(0, 0);
            loadControl1.Name = "loadControl1";
            loadControl1.Size = new Size(783, 432);
            loadControl1.TabIndex = 1;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(loadControl1);
            Controls.Add(archivBrowser1);
            Name = "OverviewBrowser";
            Size = new Size(783, 432);
            ResumeLayout(false);
        }
    }
}
