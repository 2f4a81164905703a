using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace RssAutoDownloader
{
    /// <summary>
    /// Lists every show of the list files in XmlDocument: column 0 the stored episode count,
    /// column 1 the show's name, column 2 the list file's name, as ProgramListOP.updatelist reads them.
    /// </summary>
    class MainForm : Form
    {
        internal ListView listView = new ListView();
        internal Button updateButton = new Button();

        public MainForm()
        {
            Text = "RssAutoDownloader";
            Width = 460;
            listView.View = View.Details;
            listView.Dock = DockStyle.Fill;
            listView.Columns.Add("集数", 60);
            listView.Columns.Add("番组", 240);
            listView.Columns.Add("列表", 120);
            updateButton.Text = "全部更新";
            updateButton.Dock = DockStyle.Bottom;
            updateButton.Click += updateButton_Click;
            Controls.Add(listView);
            Controls.Add(updateButton);
            loadList();
        }

        private void loadList()
        {
            listView.Items.Clear();
            foreach (string path in Directory.GetFiles("XmlDocument", "*.xml"))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                foreach (XmlNode show in doc.SelectNodes("/anypush/ProgramList/case"))
                {
                    string name = show.Attributes["name"].Value;
                    string count = CoreClass.ProgramListOP.getLastestId(path, name, "local").ToString();
                    listView.Items.Add(new ListViewItem(new string[] { count, name, Path.GetFileNameWithoutExtension(path) }));
                }
            }
        }

        private void updateButton_Click(object sender, EventArgs e)
        {
            updateButton.Enabled = false;
            Thread thread = new Thread(delegate ()
            {
                CoreClass.ProgramListOP.updatelist(listView);
                BeginInvoke(new MethodInvoker(delegate ()
                {
                    loadList();
                    updateButton.Enabled = true;
                }));
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
