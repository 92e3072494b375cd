/*
 * Command that saves a copy of a file attribute item's local file to a path the user chooses.
 * BeforeExecute throws when no item can be found, and InnerExecute shows a save dialog and copies
 * the file.
 */
using System;
using System.Windows.Forms;
using System.IO;

using MibeNo.Foundation;
using MibeNo.Framework;

namespace MibeNo.UI
{
    public class ExportFileAttributeCommand : Command
    {
        public FileAttributeItem FileAttributeItem
        {
            get 
            {
                IContextSource ctxSrc = this.Context as IContextSource;                
                // Context may be either the item itself or an IContextSource whose SelectedContext
                // is the item; any other value yields null.
                return (null != ctxSrc) ? ctxSrc.SelectedContext as FileAttributeItem : this.Context as FileAttributeItem;
            }
            set  { this.Context = value;    }
        }

        protected override void BeforeExecute()
        {
            if (null == FileAttributeItem)
            {
                throw new ApplicationException("A non-null FileAttributeItem is required");
            }
        }

        protected override void InnerExecute()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Title = this.DisplayName;
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.Filter = "Downloaded File(*.*)|*.*";
            saveFileDialog1.FileName = Path.GetFileName(FileAttributeItem.LocalPath);

            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                // Overwrite is true because the dialog's OverwritePrompt has already asked before
                // replacing an existing file.
                File.Copy(FileAttributeItem.LocalPath, saveFileDialog1.FileName, true);
            }
        }

        public ExportFileAttributeCommand(string displayName) : base("savedownload", displayName)
        {
        }
    }
}
