/*
 * Builds the START_SCAN driver command for a media scan, plus a one-line summary of the same
 * settings. MakeStartScan writes the settings as an XML document and attaches it as the command's
 * only static parameter. MakeScanText renders the same settings as readable text.
 * UpdateScanCommand builds both and hands them to a change callback.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Designer.Interfaces;

using System.Linq;

// this file should contain all common functions
namespace Quasario.Common.Driver.Utilities
{
    public static partial class CommonDriverMethods
    {
        #region Misc
        public static DriverCommand MakeStartScan(
            string directory, List<string> audioExts, List<string> videoExts, 
            bool useLookup, bool setImageFromLookup, bool removeStaleMedia, 
            bool syncFromTags, bool playlists, bool iTunes)
        {
            DriverCommand cmd = new DriverCommand("START_SCAN");

            // The XML is written into this in-memory string, which becomes the parameter value
            // once the root element is closed.
            System.IO.StringWriter xw = new System.IO.StringWriter();
            System.Xml.XmlTextWriter w = new System.Xml.XmlTextWriter(xw);

            // The root element wraps everything. Each extension list becomes a container with one
            // extension element per entry, in list order, and an empty list still yields an empty
            // container.
            w.WriteStartElement("xml");

            w.WriteElementString("directory", directory);
            w.WriteStartElement("audio_extensions");
            foreach (string C4ext in audioExts)
            {
                w.WriteElementString("extension", C4ext);
            }
            w.WriteEndElement();
            w.WriteStartElement("video_extensions");
            foreach (string C4ext in videoExts)
            {
                w.WriteElementString("extension", C4ext);
            }
            w.WriteEndElement();

            // Flags are written as bool.ToString text, so values read True or False.
            // removeStaleMedia goes out as kill_orphans and syncFromTags as sync_items.
            w.WriteElementString("do_server_lookup", useLookup.ToString());
            w.WriteElementString("setImageFromLookup", setImageFromLookup.ToString());
            w.WriteElementString("sync_items", syncFromTags.ToString());
            w.WriteElementString("kill_orphans", removeStaleMedia.ToString());
            // add_items is fixed to true, and no caller argument controls it.
            w.WriteElementString("add_items", true.ToString());
            w.WriteElementString("playlists", playlists.ToString());
            w.WriteElementString("iTunes", iTunes.ToString());
            w.WriteEndElement();

            cmd.AddStaticParameter("xml", "XML", xw.ToString());

            return cmd;
        }
        private static string MakeScanText(
            List<string> audioExts, List<string> videoExts, 
            bool useLookup, bool setImageFromLookup, bool removeStaleMedia, 
            bool syncFromTags, bool playlists, bool iTunes)
        {
            // Example: audio mp3 and wma, no video and all flags false give "Scan NAME
            // Audio:mp3,wma Lookup:No SetImageFromLookup:No Remove:No Sync:No Playlists:No
            // iTunes:No". The directory is not part of the text.
            string scanText = "Scan NAME";
            // An empty list drops its whole section, label included. The first flag puts each
            // comma between entries rather than before the first one.
            if (audioExts.Count > 0)
            {
                scanText += " Audio:";
                bool first = true;
                foreach (string C4ext in audioExts)
                {
                    if (first)
                    {
                        first = false;
                        scanText += C4ext;
                    }
                    else
                    {
                        scanText += "," + C4ext;
                    }
                }
            }
            if (videoExts.Count > 0)
            {
                scanText += " Video:";
                bool first = true;
                foreach (string C4ext in videoExts)
                {
                    if (first)
                    {
                        first = false;
                        scanText += C4ext;
                    }
                    else
                    {
                        scanText += "," + C4ext;
                    }
                }
            }

            scanText += " Lookup:" + (useLookup ? "Yes" : "No");
            scanText += " SetImageFromLookup:" + (setImageFromLookup ? "Yes" : "No");
            scanText += " Remove:" + (removeStaleMedia ? "Yes" : "No");
            scanText += " Sync:" + (syncFromTags ? "Yes" : "No");
            scanText += " Playlists:" + (playlists ? "Yes" : "No");
            scanText += " iTunes:" + (iTunes ? "Yes" : "No");

            return scanText;
        }
        public static void UpdateScanCommand(
            CodeItemChangedEventHandler CodeItemChanged, 
            string directory, List<string> audioExts, List<string> videoExts, 
            bool useLookup, bool setImageFromLookup, bool removeStaleMedia, 
            bool syncFromTags, bool playlists, bool iTunes)
        {
            // The command is built even when there is no callback, but it is only used if one is
            // attached.
            DriverCommand command = MakeStartScan(
                directory, audioExts, videoExts, 
                useLookup, setImageFromLookup, removeStaleMedia, 
                syncFromTags, playlists, iTunes);

            if (CodeItemChanged != null)
            {
                string scanText = MakeScanText(
                    audioExts, videoExts, 
                    useLookup, setImageFromLookup, removeStaleMedia, 
                    syncFromTags, playlists, iTunes);
                
                // The summary text serves as the item's label and the command's Data as its
                // payload, reported as a command item.
                CodeItemChanged(CodeItemType.Command, scanText, command.Data);
            }
        }
        #endregion
    }
}
