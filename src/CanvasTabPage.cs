/*
 * Tab page with a scrolling panel around a PictureBox, registered in TaskStack under its index;
 * Delete disposes the box and unregisters that same index.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Tomate {
    class CanvasTabPage: TabPage {
        public int Index;
		public PictureBox pb;
        public Panel pictPanel;
        
        public CanvasTabPage(int idx) {
            Index = idx;
            Name = idx.ToString();
            // Name holds the zero-based index while the caption is one-based, so idx 0 is shown as
            // page 1.
            Text = string.Format (Info.PageFormat,idx+1);

            pictPanel = new Panel {
                BackColor = Info.DefaultPictBackColor,
                Dock = DockStyle.Fill,
                AutoScroll = true,
                AllowDrop = true,
            };
            Controls.Add(pictPanel);

            pictPanel.SetAutoScrollMargin(100, 50);

            // Starts at monitor size plus 100×50, matching the auto-scroll margin; InitPictBox
            // later shrinks it to monitor size plus 2 and enables drop.
            pb = new PictureBox {
                Size = new Size (Info.MonitorSize.Width + 100, Info.MonitorSize.Height + 50)
            };

            pictPanel.Controls.Add (pb);
            pb.Location = Info.PictureMargin;
            pb.SizeMode = PictureBoxSizeMode.CenterImage;

			TaskStack.NewPage(idx);
        }

		public void InitPictBox () {
            pb.Size = new Size (Info.MonitorSize.Width + 2, Info.MonitorSize.Height + 2);
			pb.Location = Info.PictureMargin;
            pb.AllowDrop = true;
        }

		public void Delete () {
			pb.Dispose();
			TaskStack.Delete(Index);
		}    
    }
}
