/*
 * Adds to the main form a static integer set to 3 and a private enumeration of project, page, pad,
 * msg and sel cases, with none first so default(InfoMsg) is none.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Security;
using System.Drawing.Imaging;
using MessagePack;
using MessagePack.Resolvers;
using FluentFTP;

namespace Tomate
{
    public partial class mainForm : Form
    {
        private static int scale100 = 3;

        private enum InfoMsg
        {
            none, project_new, project_save, project_load,
            page_save, page_insert, page_added, page_remove,
            pad_load, pad_save, pad_default, 
            msg_load, msg_save, msg_default, 
            sel_load, sel_save, sel_default, 
        }
    }
}
