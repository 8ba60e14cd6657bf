/*
 * Confirmation dialog for restoring items from quarantine. The constructor builds the designer
 * layout, then replaces its texts, icon and picture with localized resources and puts the caller's
 * text in the item label. OK sets DialogResult.OK before closing, while Cancel closes with the
 * Cancel result, so callers check ShowDialog for OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus
{
  public partial class RestoreFromQuarantineDlg : Obvilix.Console.SDK.CoreForm
  {
    public RestoreFromQuarantineDlg(String itemsToRestore)
    {
      InitializeComponent();
      // Runs after InitializeComponent so the resource strings replace the designer's default
      // texts.
      SetLocalizedStrings(itemsToRestore);
      this.Icon = AntiVirusResourceMgr.GetIcon("AntiVirus_16");
      object resource = AntiVirusResourceMgr.GetObject("info");
      pictureBox1.Image = new Bitmap((Image)resource);


    }
    private void SetLocalizedStrings(String itemsToRestore)
    {
      lblConfirmation.Text = AntiVirusResourceMgr.GetString("tag_RestFrmQuar_lblConfirmation");
      lblItemName.Text = itemsToRestore;
      btnOK.Text = AntiVirusResourceMgr.GetString("tag_RestFrmQuar_btnOK");
      btnCancel.Text = AntiVirusResourceMgr.GetString("tag_RestFrmQuar_btnCancel");
      this.Text = AntiVirusResourceMgr.GetString("tag_RestFrmQuar_TitleText");
    }
    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.OK;
      this.Close();
    }


  }
}
