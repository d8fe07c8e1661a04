/*
 * Persists each form's position, size and maximized state in the application's user settings and
 * reapplies them to a form. A MyFormSettings object, stored as
 * Properties.Settings.Default.AllWindowSettings, holds the MyFormSettingsEntry records looked up
 * by form name. RestoreWindowLocationAndSize either records a first-seen form's current layout or
 * applies the stored one, rolling it back when MakeSureTitleBarOnScreen finds it off the virtual
 * desktop. SaveWindowLocationAndSize overwrites the entry with the current layout, and every write
 * path calls Save at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CoreRecords;
using System.Drawing;


namespace CustomReportGenerator
{
    /// <summary>
    /// Matched by Form.Name, so forms that share a name share the first matching entry.
    /// </summary>
    public class MyFormSettingsEntry
    {
        public string WindowName { get; set; }

        public Size LastWindowSize { get; set; }

        public Point LastWindowLocation { get; set; }

        public bool WindowMaximized { get; set; }
    }


    public class MyFormSettings
    {
        /// <summary>
        /// Starts as an empty list so lookups work on a freshly created settings object.
        /// </summary>
        public List<MyFormSettingsEntry> WindowSettings { get; set; } = new List<MyFormSettingsEntry>();

        public static void RestoreWindowLocationAndSize(Form theForm)
        {
            var allWindowSettings = Properties.Settings.Default.AllWindowSettings;

            // Creates the container on first use and stores it back into the settings, so the
            // later Save includes it.
            if (allWindowSettings == null)
            {
                allWindowSettings = new MyFormSettings();
                Properties.Settings.Default.AllWindowSettings = allWindowSettings;
            }

            var theEntry = allWindowSettings.WindowSettings.Where(entry => entry.WindowName == theForm.Name).FirstOrDefault();

            // First time for this form name: nothing on the form changes; its current layout
            // becomes the stored entry.
            if (theEntry == null)
            {
                // Store the settings
                theEntry = new MyFormSettingsEntry();
                theEntry.WindowName = theForm.Name;
                theEntry.LastWindowLocation = theForm.Location;
                theEntry.LastWindowSize = theForm.Size;

                if (theForm.WindowState == FormWindowState.Maximized)
                    theEntry.WindowMaximized = true;
                else
                    theEntry.WindowMaximized = false;

                allWindowSettings.WindowSettings.Add(theEntry);
                Properties.Settings.Default.Save();

            }
            else
            {
                // Yep.  We've stored the setting, let's use them for the initial form layout

                Point origPos = new Point(theForm.Location.X, theForm.Location.Y);
                Size origSize = new Size(theForm.Width, theForm.Height);
                FormWindowState origState = theForm.WindowState;

                // Location is applied for every border style, but size and the maximized state
                // only for Sizable forms, so fixed-size forms keep their designed size.
                theForm.Location = new Point(theEntry.LastWindowLocation.X, theEntry.LastWindowLocation.Y);

                if (theForm.FormBorderStyle == FormBorderStyle.Sizable)
                {
                    if (theEntry.WindowMaximized)
                        theForm.WindowState = FormWindowState.Maximized;
                    else
                        theForm.Size = new Size(theEntry.LastWindowSize.Width, theEntry.LastWindowSize.Height);
                }

                // A maximized form skips the visibility check. Otherwise a layout that lands off
                // the desktop, for example one saved on a screen no longer present, is rolled back
                // and the rolled-back layout overwrites the stored entry.
                if (theForm.WindowState != FormWindowState.Maximized)
                {
                    if (!MakeSureTitleBarOnScreen(origPos, origSize, origState, theForm))
                    {
                        theEntry.WindowName = theForm.Name;
                        theEntry.LastWindowLocation = theForm.Location;
                        theEntry.LastWindowSize = theForm.Size;

                        if (theForm.WindowState == FormWindowState.Maximized)
                            theEntry.WindowMaximized = true;
                        else
                            theEntry.WindowMaximized = false;

                        Properties.Settings.Default.Save();

                    }
                }
            }
        }

        /// <summary>
        /// Minimized forms are not recorded, so the last normal or maximized layout survives; a
        /// form with no entry gets one here.
        /// </summary>
        public static void SaveWindowLocationAndSize(Form theForm)
        {
            if (theForm.WindowState == FormWindowState.Minimized)
                return;

            var allWindowSettings = Properties.Settings.Default.AllWindowSettings;

            if (allWindowSettings == null)
            {
                allWindowSettings = new MyFormSettings();
                Properties.Settings.Default.AllWindowSettings = allWindowSettings;
            }

            var theEntry = allWindowSettings.WindowSettings.Where(entry => entry.WindowName == theForm.Name).FirstOrDefault();

            if (theEntry == null)
            {
                // Store the settings
                theEntry = new MyFormSettingsEntry();
                allWindowSettings.WindowSettings.Add(theEntry);
            }

            // Overwrites every field of the entry, new or existing, with the form's current
            // layout.
            theEntry.WindowName = theForm.Name;
            theEntry.LastWindowLocation = theForm.Location;
            theEntry.LastWindowSize = theForm.Size;

            if (theForm.WindowState == FormWindowState.Maximized)
                theEntry.WindowMaximized = true;
            else
                theEntry.WindowMaximized = false;

            Properties.Settings.Default.Save();
        }

        /// <summary>
        ///  Puts the form back at its original position and size when its title bar
        ///  area would not be fully visible on the virtual desktop.
        /// </summary>
        /// <returns></returns>
        private static bool MakeSureTitleBarOnScreen(Point origPos, Size origSize, FormWindowState origState, Form theForm)
        {
            // create a rectangle representing the top area of the form
            int x = theForm.Left;
            int y = theForm.Top;
            int w = theForm.ClientRectangle.Width;
            int h = theForm.ClientRectangle.Height + SystemInformation.CaptionHeight;

            // Starts at the form's top-left corner, client width wide and client height plus one
            // caption high; Contains needs all of it inside the virtual screen. With a virtual
            // screen of (0,0,1920,1080), a form at (-20,100) fails and is reverted.
            Rectangle visibleTitleBar = new Rectangle(x, y, w, h);

            // if that rectangle lies within the virtual desktop, then we can see it
            if (SystemInformation.VirtualScreen.Contains(visibleTitleBar))
            {
                return true;
            }
            else
            {
                // Reverts state first, then location, and size only for Sizable forms, matching
                // the rule used when the layout was applied.
                theForm.WindowState = origState;
                theForm.Location = new Point(origPos.X, origPos.Y);
                if (theForm.FormBorderStyle == FormBorderStyle.Sizable)
                    theForm.Size = new Size(origSize.Width, origSize.Height);

                return false;
            }
        }
    }

}
