/*
 * Gathers assorted mainForm handlers: saving a PictureBox's rendered client area as a JPEG under
 * TaskStack.Folder, writing page and tab state into rtbVariable for debugging, opening the
 * ProductCode dialog, and releasing the form's components.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Compression;
using System.Net.NetworkInformation;

using System.Resources;

namespace Tomate
{
	public partial class mainForm : Form
	{
		/// <summary>
		/// Renders the control's background and foreground into an offscreen bitmap of its client
		/// size, then saves it as JPEG; returns the path, or null after showing the error.
		/// </summary>
		private string ScreenToBitmap(string name ,PictureBox pb)
		{
			string file=TaskStack.Folder + name;
			Rectangle rect = pb.ClientRectangle;
			Bitmap bmp = new Bitmap(rect.Width,rect.Height);
			Graphics g = Graphics.FromImage(bmp);
			try{
				PaintEventArgs pea = new PaintEventArgs(g, rect);
				InvokePaintBackground(pb, pea);
				InvokePaint(pb, pea);
				bmp.Save(file,System.Drawing.Imaging.ImageFormat.Jpeg);
			}catch(Exception e){
				MessageBox.Show(e.Message,Info.AppName,MessageBoxButtons.OK,MessageBoxIcon.Error);
				file=null;
			}
			// Runs after the try/catch, so both objects are released whether the save succeeded or
			// failed.
			g.Dispose();
			bmp.Dispose();

			return file;
		}
		private void btnDebug_Click(object sender, EventArgs e)
		{
			dispDebug();
		}
        private void dispDebug()
        {
            string pdIndex = "pd.Index= ", pdName = "pd.Name= ";
            foreach (PageData pd in gdi.Pages.Page)
            {
                pdIndex += pd.Index.ToString() + ", ";
                pdName += pd.Name + ", ";
            }
            string tname = "tab.Name= ", ttext = "tab.Text= ", tindex = "tab.Index= ";
			foreach(TabPage tabpage in tcp.TabPages) {
				tname+=tabpage.Name+", ";
				ttext+=tabpage.Text+", ";
				tindex+=((CanvasTabPage)tabpage).Index.ToString()+", ";
			}
            // Plain assignment clears earlier output; the following lines append to it.
            rtbVariable.Text = pdIndex + "\n";
            rtbVariable.Text += pdName + "\n\n";
			rtbVariable.Text += tindex + "\n";
			rtbVariable.Text += ttext + "\n";
        }

        private void button9_Click(object sender, EventArgs e)
		{
		}

		private void productToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(new ProductCode(false).ShowDialog()==DialogResult.OK){MessageBox.Show(regmsg[Info.Language]);Close();}
		}
		private void upgradeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Activate stays false only while the upgrade dialog is open; on OK the message shows
			// and the form closes.
			Info.Activate=false;
			if(new ProductCode(true).ShowDialog()==DialogResult.OK){MessageBox.Show(regmsg[Info.Language]);Close();}
			Info.Activate=true;
		}

		void flowLayoutPanel2_Paint(object sender, PaintEventArgs e)
		{
			
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null){
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
