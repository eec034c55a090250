using System;
using System.Windows.Forms;

namespace QUARIRIX
{
    //Окно ожидания: описание, проценты выполнения и кнопка отмены
    public partial class Form7 : Form
    {
        public static Form7 SelfRef;

        public Form7(String descriptionText, String procentText, byte cancelButtonShow, int formHeight)
        {
            InitializeComponent();
            SelfRef = this;
            label1.Text = descriptionText;
            label2.Text = procentText;
            button1.Visible = (cancelButtonShow == 1);
            Height = formHeight;
        }

        //Отмена: окно ожидания закрывается, ожидающий поток прекращает работу
        private void button1_Click(object sender, EventArgs e)
        {
            Interface.waitScreenThreadExit.Set();
        }
    }
}
