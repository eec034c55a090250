/*
 * Shows the running version in label3, the offered one in label4 and the link as linkLabel1's
 * text; a click on the link passes the stored string to Process.Start.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace QUARIRIX
{
    //Окно предложения обновления: текущая и новая версии, ссылка на загрузку
    public partial class Form6 : Form
    {
        private String link;

        public Form6(String currentVersion, String actualVersion, String link)
        {
            InitializeComponent();
            this.link = link;
            label3.Text = currentVersion;
            label4.Text = actualVersion;
            linkLabel1.Text = link;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(link);
        }
    }
}
