namespace QUARIRIX
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.button10 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.panel9 = new System.Windows.Forms.Panel();
            this.button17 = new System.Windows.Forms.Button();
            this.button18 = new System.Windows.Forms.Button();
            this.button19 = new System.Windows.Forms.Button();
            this.button20 = new System.Windows.Forms.Button();
            this.button21 = new System.Windows.Forms.Button();
            this.button22 = new System.Windows.Forms.Button();
            this.button23 = new System.Windows.Forms.Button();
            this.button24 = new System.Windows.Forms.Button();
            this.button25 = new System.Windows.Forms.Button();
            this.button26 = new System.Windows.Forms.Button();
            this.button27 = new System.Windows.Forms.Button();
            this.button28 = new System.Windows.Forms.Button();
            this.textBox15 = new System.Windows.Forms.TextBox();
            this.textBox16 = new System.Windows.Forms.TextBox();
            this.textBox17 = new System.Windows.Forms.TextBox();
            this.textBox18 = new System.Windows.Forms.TextBox();
            this.textBox19 = new System.Windows.Forms.TextBox();
            this.textBox20 = new System.Windows.Forms.TextBox();
            this.textBox21 = new System.Windows.Forms.TextBox();
            this.textBox22 = new System.Windows.Forms.TextBox();
            this.textBox23 = new System.Windows.Forms.TextBox();
            this.textBox24 = new System.Windows.Forms.TextBox();
            this.textBox25 = new System.Windows.Forms.TextBox();
            this.textBox26 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.button4 = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.button16 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox14 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBox8 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.comboBox6 = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.comboBox7 = new System.Windows.Forms.ComboBox();
            this.button9 = new System.Windows.Forms.Button();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.comboBox9 = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.comboBox8 = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.button29 = new System.Windows.Forms.Button();
            this.panel9.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel10.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 14);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Порт:";
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(55, 10);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(120, 21);
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(185, 14);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Скорость:";
            // 
            // comboBox2
            // 
            this.comboBox2.Items.AddRange(new object[] {
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.comboBox2.Location = new System.Drawing.Point(255, 10);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(90, 21);
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(355, 14);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "Адрес:";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(405, 10);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(50, 20);
            this.textBox1.TabIndex = 5;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(465, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(130, 27);
            this.button1.TabIndex = 6;
            this.button1.Text = "Подключение";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(605, 8);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(145, 27);
            this.button2.TabIndex = 7;
            this.button2.Text = "Поиск модулей";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 48);
            this.label4.Name = "label4";
            this.label4.TabIndex = 8;
            this.label4.Text = "Версия ПО:";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(130, 48);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(200, 16);
            this.label14.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(380, 48);
            this.label5.Name = "label5";
            this.label5.TabIndex = 10;
            this.label5.Text = "Серийный номер:";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(510, 48);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(150, 16);
            this.label16.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 74);
            this.label6.Name = "label6";
            this.label6.TabIndex = 12;
            this.label6.Text = "Имя модуля:";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(130, 74);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(200, 16);
            this.label12.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(380, 74);
            this.label7.Name = "label7";
            this.label7.TabIndex = 14;
            this.label7.Text = "Ошибки связи:";
            // 
            // textBox9
            // 
            this.textBox9.Location = new System.Drawing.Point(510, 71);
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new System.Drawing.Size(70, 20);
            this.textBox9.ReadOnly = true;
            this.textBox9.TabIndex = 15;
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(590, 69);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(90, 25);
            this.button10.BackColor = System.Drawing.Color.White;
            this.button10.TabIndex = 16;
            this.button10.Text = "Сброс";
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(10, 105);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(180, 30);
            this.button5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(147)))), ((int)(((byte)(214)))), ((int)(((byte)(249)))));
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5.TabIndex = 17;
            this.button5.Text = "Реле";
            this.button5.Click += new System.EventHandler(this.tabButton_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(195, 105);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(180, 30);
            this.button6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(147)))), ((int)(((byte)(214)))), ((int)(((byte)(249)))));
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6.Enabled = false;
            this.button6.TabIndex = 18;
            this.button6.Text = "Настройки модуля";
            this.button6.Click += new System.EventHandler(this.tabButton_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(380, 105);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(180, 30);
            this.button7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(147)))), ((int)(((byte)(214)))), ((int)(((byte)(249)))));
            this.button7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7.Enabled = false;
            this.button7.TabIndex = 19;
            this.button7.Text = "Действия и сценарии";
            this.button7.Click += new System.EventHandler(this.tabButton_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(565, 105);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(185, 30);
            this.button8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(147)))), ((int)(((byte)(214)))), ((int)(((byte)(249)))));
            this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8.Enabled = false;
            this.button8.TabIndex = 20;
            this.button8.Text = "ШИМ и сторожевой таймер";
            this.button8.Click += new System.EventHandler(this.tabButton_Click);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.button17);
            this.panel9.Controls.Add(this.button18);
            this.panel9.Controls.Add(this.button19);
            this.panel9.Controls.Add(this.button20);
            this.panel9.Controls.Add(this.button21);
            this.panel9.Controls.Add(this.button22);
            this.panel9.Controls.Add(this.button23);
            this.panel9.Controls.Add(this.button24);
            this.panel9.Controls.Add(this.button25);
            this.panel9.Controls.Add(this.button26);
            this.panel9.Controls.Add(this.button27);
            this.panel9.Controls.Add(this.button28);
            this.panel9.Controls.Add(this.textBox15);
            this.panel9.Controls.Add(this.textBox16);
            this.panel9.Controls.Add(this.textBox17);
            this.panel9.Controls.Add(this.textBox18);
            this.panel9.Controls.Add(this.textBox19);
            this.panel9.Controls.Add(this.textBox20);
            this.panel9.Controls.Add(this.textBox21);
            this.panel9.Controls.Add(this.textBox22);
            this.panel9.Controls.Add(this.textBox23);
            this.panel9.Controls.Add(this.textBox24);
            this.panel9.Controls.Add(this.textBox25);
            this.panel9.Controls.Add(this.textBox26);
            this.panel9.Controls.Add(this.label8);
            this.panel9.Controls.Add(this.textBox3);
            this.panel9.Controls.Add(this.button4);
            this.panel9.Controls.Add(this.button15);
            this.panel9.Controls.Add(this.button16);
            this.panel9.Controls.Add(this.button11);
            this.panel9.Controls.Add(this.button12);
            this.panel9.Location = new System.Drawing.Point(10, 140);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(740, 365);
            this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel9.TabIndex = 21;
            // 
            // button17
            // 
            this.button17.Location = new System.Drawing.Point(10, 10);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(112, 35);
            this.button17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(235)))));
            this.button17.TabIndex = 0;
            this.button17.Text = "Реле 1";
            this.button17.Click += new System.EventHandler(this.relayButton_Click);
            // 
            // button18
            // 
            this.button18.Location = new System.Drawing.Point(132, 10);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(112, 35);
            this.button18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(235)))));
            this.button18.TabIndex = 1;
            this.button18.Text = "Реле 2";
            this.button18.Click += new System.EventHandler(this.relayButton_Click);
            // 
            // button19
            // 
            this.button19.Location = new System.Drawing.Point(254, 10);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(112, 35);
            this.button19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(235)))));
            this.button19.TabIndex = 2;
            this.button19.Text = "Реле 3";
            this.button19.Click += new System.EventHandler(this.relayButton_Click);
            // 
            // button20
            // 
            this.button20.Location = new System.Drawing.Point(376, 10);
            this.button20.Name = "button20";
            this.button20.Size = new System.Drawing.Size(112, 35);
            this.button20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(235)))));
            this.button20.TabIndex = 3;
            this.button20.Text = "Реле 4";
            this.button20.Click += new System.EventHandler(this.relayButton_Click);
            // 
            // button21
            // 
            this.button21.Location = new System.Drawing.Point(498, 10);
            this.button21.Name = "button21";
            this.button21.Size = new System.Drawing.Size(112, 35);
            this.button21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(235)))));
            this.button21.TabIndex = 4;
            this.button21.Text = "Реле 5";
            this.button21.Click += new System.EventHandler(this.relayButton_Click);
            // 
            // button22
            // 
            this.button22.Location = new System.Drawing.Point(620, 10);
            this.button22.Name = "button22";
            this.button22.Size = new System.Drawing.Size(112, 35);
            this.button22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(235)))));
            this.button22.TabIndex = 5;
            this.button22.Text = "Реле 6";
            this.button22.Click += new System.EventHandler(this.relayButton_Click);
            // 
            // button23
            // 
            this.button23.Location = new System.Drawing.Point(10, 90);
            this.button23.Name = "button23";
            this.button23.Size = new System.Drawing.Size(112, 35);
            this.button23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(235)))));
            this.button23.TabIndex = 6;
            this.button23.Text = "Реле 7";
            this.button23.Click += new System.EventHandler(this.relayButton_Click);
            // 
            // button24
            // 
            this.button24.Location = new System.Drawing.Point(132, 90);
            this.button24.Name = "button24";
            this.button24.Size = new System.Drawing.Size(112, 35);
            this.button24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(235)))));
            this.button24.TabIndex = 7;
            this.button24.Text = "Реле 8";
            this.button24.Click += new System.EventHandler(this.relayButton_Click);
            // 
            // button25
            // 
            this.button25.Location = new System.Drawing.Point(254, 90);
            this.button25.Name = "button25";
            this.button25.Size = new System.Drawing.Size(112, 35);
            this.button25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(235)))));
            this.button25.TabIndex = 8;
            this.button25.Text = "Реле 9";
            this.button25.Click += new System.EventHandler(this.relayButton_Click);
            // 
            // button26
            // 
            this.button26.Location = new System.Drawing.Point(376, 90);
            this.button26.Name = "button26";
            this.button26.Size = new System.Drawing.Size(112, 35);
            this.button26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(235)))));
            this.button26.TabIndex = 9;
            this.button26.Text = "Реле 10";
            this.button26.Click += new System.EventHandler(this.relayButton_Click);
            // 
            // button27
            // 
            this.button27.Location = new System.Drawing.Point(498, 90);
            this.button27.Name = "button27";
            this.button27.Size = new System.Drawing.Size(112, 35);
            this.button27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(235)))));
            this.button27.TabIndex = 10;
            this.button27.Text = "Реле 11";
            this.button27.Click += new System.EventHandler(this.relayButton_Click);
            // 
            // button28
            // 
            this.button28.Location = new System.Drawing.Point(620, 90);
            this.button28.Name = "button28";
            this.button28.Size = new System.Drawing.Size(112, 35);
            this.button28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(235)))));
            this.button28.TabIndex = 11;
            this.button28.Text = "Реле 12";
            this.button28.Click += new System.EventHandler(this.relayButton_Click);
            // 
            // textBox15
            // 
            this.textBox15.Location = new System.Drawing.Point(10, 48);
            this.textBox15.Name = "textBox15";
            this.textBox15.Size = new System.Drawing.Size(112, 20);
            this.textBox15.ReadOnly = true;
            this.textBox15.BackColor = System.Drawing.Color.White;
            this.textBox15.TabIndex = 12;
            // 
            // textBox16
            // 
            this.textBox16.Location = new System.Drawing.Point(132, 48);
            this.textBox16.Name = "textBox16";
            this.textBox16.Size = new System.Drawing.Size(112, 20);
            this.textBox16.ReadOnly = true;
            this.textBox16.BackColor = System.Drawing.Color.White;
            this.textBox16.TabIndex = 13;
            // 
            // textBox17
            // 
            this.textBox17.Location = new System.Drawing.Point(254, 48);
            this.textBox17.Name = "textBox17";
            this.textBox17.Size = new System.Drawing.Size(112, 20);
            this.textBox17.ReadOnly = true;
            this.textBox17.BackColor = System.Drawing.Color.White;
            this.textBox17.TabIndex = 14;
            // 
            // textBox18
            // 
            this.textBox18.Location = new System.Drawing.Point(376, 48);
            this.textBox18.Name = "textBox18";
            this.textBox18.Size = new System.Drawing.Size(112, 20);
            this.textBox18.ReadOnly = true;
            this.textBox18.BackColor = System.Drawing.Color.White;
            this.textBox18.TabIndex = 15;
            // 
            // textBox19
            // 
            this.textBox19.Location = new System.Drawing.Point(498, 48);
            this.textBox19.Name = "textBox19";
            this.textBox19.Size = new System.Drawing.Size(112, 20);
            this.textBox19.ReadOnly = true;
            this.textBox19.BackColor = System.Drawing.Color.White;
            this.textBox19.TabIndex = 16;
            // 
            // textBox20
            // 
            this.textBox20.Location = new System.Drawing.Point(620, 48);
            this.textBox20.Name = "textBox20";
            this.textBox20.Size = new System.Drawing.Size(112, 20);
            this.textBox20.ReadOnly = true;
            this.textBox20.BackColor = System.Drawing.Color.White;
            this.textBox20.TabIndex = 17;
            // 
            // textBox21
            // 
            this.textBox21.Location = new System.Drawing.Point(10, 128);
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new System.Drawing.Size(112, 20);
            this.textBox21.ReadOnly = true;
            this.textBox21.BackColor = System.Drawing.Color.White;
            this.textBox21.TabIndex = 18;
            // 
            // textBox22
            // 
            this.textBox22.Location = new System.Drawing.Point(132, 128);
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new System.Drawing.Size(112, 20);
            this.textBox22.ReadOnly = true;
            this.textBox22.BackColor = System.Drawing.Color.White;
            this.textBox22.TabIndex = 19;
            // 
            // textBox23
            // 
            this.textBox23.Location = new System.Drawing.Point(254, 128);
            this.textBox23.Name = "textBox23";
            this.textBox23.Size = new System.Drawing.Size(112, 20);
            this.textBox23.ReadOnly = true;
            this.textBox23.BackColor = System.Drawing.Color.White;
            this.textBox23.TabIndex = 20;
            // 
            // textBox24
            // 
            this.textBox24.Location = new System.Drawing.Point(376, 128);
            this.textBox24.Name = "textBox24";
            this.textBox24.Size = new System.Drawing.Size(112, 20);
            this.textBox24.ReadOnly = true;
            this.textBox24.BackColor = System.Drawing.Color.White;
            this.textBox24.TabIndex = 21;
            // 
            // textBox25
            // 
            this.textBox25.Location = new System.Drawing.Point(498, 128);
            this.textBox25.Name = "textBox25";
            this.textBox25.Size = new System.Drawing.Size(112, 20);
            this.textBox25.ReadOnly = true;
            this.textBox25.BackColor = System.Drawing.Color.White;
            this.textBox25.TabIndex = 22;
            // 
            // textBox26
            // 
            this.textBox26.Location = new System.Drawing.Point(620, 128);
            this.textBox26.Name = "textBox26";
            this.textBox26.Size = new System.Drawing.Size(112, 20);
            this.textBox26.ReadOnly = true;
            this.textBox26.BackColor = System.Drawing.Color.White;
            this.textBox26.TabIndex = 23;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 178);
            this.label8.Name = "label8";
            this.label8.TabIndex = 24;
            this.label8.Text = "Ресурс переключения:";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(170, 175);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(100, 20);
            this.textBox3.ReadOnly = true;
            this.textBox3.BackColor = System.Drawing.Color.White;
            this.textBox3.TabIndex = 25;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(10, 210);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(330, 30);
            this.button4.BackColor = System.Drawing.Color.White;
            this.button4.TabIndex = 26;
            this.button4.Text = "Сброс количества переключений";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button15
            // 
            this.button15.Location = new System.Drawing.Point(10, 245);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(330, 30);
            this.button15.BackColor = System.Drawing.Color.White;
            this.button15.TabIndex = 27;
            this.button15.Text = "Запомнить как состояние при включении";
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // button16
            // 
            this.button16.Location = new System.Drawing.Point(10, 280);
            this.button16.Name = "button16";
            this.button16.Size = new System.Drawing.Size(330, 30);
            this.button16.BackColor = System.Drawing.Color.White;
            this.button16.TabIndex = 28;
            this.button16.Text = "Запомнить как состояние при ошибке";
            this.button16.Click += new System.EventHandler(this.button16_Click);
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(400, 210);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(200, 30);
            this.button11.TabIndex = 29;
            this.button11.Text = "Расписания ПК...";
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(400, 245);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(200, 30);
            this.button12.Enabled = false;
            this.button12.TabIndex = 30;
            this.button12.Text = "Пуск";
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.label10);
            this.panel7.Controls.Add(this.comboBox3);
            this.panel7.Controls.Add(this.label11);
            this.panel7.Controls.Add(this.textBox14);
            this.panel7.Controls.Add(this.label13);
            this.panel7.Controls.Add(this.textBox2);
            this.panel7.Controls.Add(this.label15);
            this.panel7.Controls.Add(this.textBox8);
            this.panel7.Controls.Add(this.label17);
            this.panel7.Controls.Add(this.button3);
            this.panel7.Location = new System.Drawing.Point(10, 140);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(740, 365);
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Visible = false;
            this.panel7.TabIndex = 22;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 15);
            this.label10.Name = "label10";
            this.label10.TabIndex = 0;
            this.label10.Text = "Скорость модуля:";
            // 
            // comboBox3
            // 
            this.comboBox3.Location = new System.Drawing.Point(200, 12);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(120, 21);
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.TabIndex = 1;
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 50);
            this.label11.Name = "label11";
            this.label11.TabIndex = 2;
            this.label11.Text = "Адрес модуля:";
            // 
            // textBox14
            // 
            this.textBox14.Location = new System.Drawing.Point(200, 47);
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new System.Drawing.Size(120, 20);
            this.textBox14.TabIndex = 3;
            this.textBox14.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 85);
            this.label13.Name = "label13";
            this.label13.TabIndex = 4;
            this.label13.Text = "Серийный номер:";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(200, 82);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(120, 20);
            this.textBox2.TabIndex = 5;
            this.textBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 120);
            this.label15.Name = "label15";
            this.label15.TabIndex = 6;
            this.label15.Text = "Имя модуля:";
            // 
            // textBox8
            // 
            this.textBox8.Location = new System.Drawing.Point(200, 117);
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new System.Drawing.Size(120, 20);
            this.textBox8.MaxLength = 12;
            this.textBox8.TabIndex = 7;
            this.textBox8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(10, 155);
            this.label17.Name = "label17";
            this.label17.TabIndex = 8;
            this.label17.Text = "Новое значение в поле записывается в модуль клавишей Enter";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(10, 190);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(200, 30);
            this.button3.BackColor = System.Drawing.Color.White;
            this.button3.TabIndex = 9;
            this.button3.Text = "Перезагрузка модуля";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.label18);
            this.panel8.Controls.Add(this.comboBox5);
            this.panel8.Controls.Add(this.label19);
            this.panel8.Controls.Add(this.comboBox6);
            this.panel8.Controls.Add(this.label20);
            this.panel8.Controls.Add(this.comboBox7);
            this.panel8.Controls.Add(this.button9);
            this.panel8.Location = new System.Drawing.Point(10, 140);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(740, 365);
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel8.Visible = false;
            this.panel8.TabIndex = 23;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(10, 15);
            this.label18.Name = "label18";
            this.label18.TabIndex = 0;
            this.label18.Text = "При включении:";
            // 
            // comboBox5
            // 
            this.comboBox5.Items.AddRange(new object[] {
            "Нет действия",
            "Состояние пользователя",
            "Сценарий 1",
            "Сценарий 2",
            "Сценарий 3",
            "Сценарий 1 циклически",
            "Сценарий 2 циклически",
            "Сценарий 3 циклически"});
            this.comboBox5.Location = new System.Drawing.Point(200, 12);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(250, 21);
            this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox5.TabIndex = 1;
            this.comboBox5.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(10, 50);
            this.label19.Name = "label19";
            this.label19.TabIndex = 2;
            this.label19.Text = "При ошибке:";
            // 
            // comboBox6
            // 
            this.comboBox6.Items.AddRange(new object[] {
            "Нет действия",
            "Состояние пользователя",
            "Сценарий 1",
            "Сценарий 2",
            "Сценарий 3",
            "Сценарий 1 циклически",
            "Сценарий 2 циклически",
            "Сценарий 3 циклически"});
            this.comboBox6.Location = new System.Drawing.Point(200, 47);
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.Size = new System.Drawing.Size(250, 21);
            this.comboBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox6.TabIndex = 3;
            this.comboBox6.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(10, 85);
            this.label20.Name = "label20";
            this.label20.TabIndex = 4;
            this.label20.Text = "Сценарий по команде:";
            // 
            // comboBox7
            // 
            this.comboBox7.Items.AddRange(new object[] {
            "Сценарий 1",
            "Сценарий 2",
            "Сценарий 3"});
            this.comboBox7.Location = new System.Drawing.Point(200, 82);
            this.comboBox7.Name = "comboBox7";
            this.comboBox7.Size = new System.Drawing.Size(250, 21);
            this.comboBox7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox7.TabIndex = 5;
            this.comboBox7.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(10, 125);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(200, 30);
            this.button9.TabIndex = 6;
            this.button9.Text = "Сценарии модуля...";
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.label21);
            this.panel10.Controls.Add(this.comboBox9);
            this.panel10.Controls.Add(this.label22);
            this.panel10.Controls.Add(this.comboBox8);
            this.panel10.Controls.Add(this.label23);
            this.panel10.Controls.Add(this.textBox6);
            this.panel10.Controls.Add(this.label24);
            this.panel10.Controls.Add(this.textBox7);
            this.panel10.Controls.Add(this.label25);
            this.panel10.Controls.Add(this.comboBox4);
            this.panel10.Controls.Add(this.label26);
            this.panel10.Controls.Add(this.textBox5);
            this.panel10.Controls.Add(this.label27);
            this.panel10.Location = new System.Drawing.Point(10, 140);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(740, 365);
            this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel10.Visible = false;
            this.panel10.TabIndex = 24;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(10, 15);
            this.label21.Name = "label21";
            this.label21.TabIndex = 0;
            this.label21.Text = "ШИМ:";
            // 
            // comboBox9
            // 
            this.comboBox9.Items.AddRange(new object[] {
            "Выключен",
            "Включен",
            "Включен с начальных значений"});
            this.comboBox9.Location = new System.Drawing.Point(260, 12);
            this.comboBox9.Name = "comboBox9";
            this.comboBox9.Size = new System.Drawing.Size(250, 21);
            this.comboBox9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox9.TabIndex = 1;
            this.comboBox9.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(10, 50);
            this.label22.Name = "label22";
            this.label22.TabIndex = 2;
            this.label22.Text = "Предделитель:";
            // 
            // comboBox8
            // 
            this.comboBox8.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4"});
            this.comboBox8.Location = new System.Drawing.Point(260, 47);
            this.comboBox8.Name = "comboBox8";
            this.comboBox8.Size = new System.Drawing.Size(80, 21);
            this.comboBox8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox8.TabIndex = 3;
            this.comboBox8.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(10, 85);
            this.label23.Name = "label23";
            this.label23.TabIndex = 4;
            this.label23.Text = "Разрешение (не меньше 4095):";
            // 
            // textBox6
            // 
            this.textBox6.Location = new System.Drawing.Point(260, 82);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(80, 20);
            this.textBox6.TabIndex = 5;
            this.textBox6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(10, 120);
            this.label24.Name = "label24";
            this.label24.TabIndex = 6;
            this.label24.Text = "Время, с (не больше 100.0):";
            // 
            // textBox7
            // 
            this.textBox7.Location = new System.Drawing.Point(260, 117);
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new System.Drawing.Size(80, 20);
            this.textBox7.TabIndex = 7;
            this.textBox7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(10, 170);
            this.label25.Name = "label25";
            this.label25.TabIndex = 8;
            this.label25.Text = "Сторожевой таймер:";
            // 
            // comboBox4
            // 
            this.comboBox4.Items.AddRange(new object[] {
            "Выключен",
            "Включен"});
            this.comboBox4.Location = new System.Drawing.Point(260, 167);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(120, 21);
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.TabIndex = 9;
            this.comboBox4.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(10, 205);
            this.label26.Name = "label26";
            this.label26.TabIndex = 10;
            this.label26.Text = "Время, с:";
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(260, 202);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(80, 20);
            this.textBox5.TabIndex = 11;
            this.textBox5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(10, 240);
            this.label27.Name = "label27";
            this.label27.TabIndex = 12;
            this.label27.Text = "Новое значение в поле записывается в модуль клавишей Enter";
            // 
            // button29
            // 
            this.button29.Location = new System.Drawing.Point(10, 515);
            this.button29.Name = "button29";
            this.button29.Size = new System.Drawing.Size(400, 30);
            this.button29.Enabled = false;
            this.button29.BackColor = System.Drawing.Color.White;
            this.button29.TabIndex = 25;
            this.button29.Text = "Не отключаться после завершения работы";
            this.button29.Click += new System.EventHandler(this.button29_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 555);
            this.Controls.Add(this.button29);
            this.Controls.Add(this.panel10);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.textBox9);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "Конфигуратор модуля реле";
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox comboBox1;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox comboBox2;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox textBox1;
        public System.Windows.Forms.Button button1;
        public System.Windows.Forms.Button button2;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label label14;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.Label label16;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label label12;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.TextBox textBox9;
        public System.Windows.Forms.Button button10;
        public System.Windows.Forms.Button button5;
        public System.Windows.Forms.Button button6;
        public System.Windows.Forms.Button button7;
        public System.Windows.Forms.Button button8;
        public System.Windows.Forms.Panel panel9;
        public System.Windows.Forms.Button button17;
        public System.Windows.Forms.Button button18;
        public System.Windows.Forms.Button button19;
        public System.Windows.Forms.Button button20;
        public System.Windows.Forms.Button button21;
        public System.Windows.Forms.Button button22;
        public System.Windows.Forms.Button button23;
        public System.Windows.Forms.Button button24;
        public System.Windows.Forms.Button button25;
        public System.Windows.Forms.Button button26;
        public System.Windows.Forms.Button button27;
        public System.Windows.Forms.Button button28;
        public System.Windows.Forms.TextBox textBox15;
        public System.Windows.Forms.TextBox textBox16;
        public System.Windows.Forms.TextBox textBox17;
        public System.Windows.Forms.TextBox textBox18;
        public System.Windows.Forms.TextBox textBox19;
        public System.Windows.Forms.TextBox textBox20;
        public System.Windows.Forms.TextBox textBox21;
        public System.Windows.Forms.TextBox textBox22;
        public System.Windows.Forms.TextBox textBox23;
        public System.Windows.Forms.TextBox textBox24;
        public System.Windows.Forms.TextBox textBox25;
        public System.Windows.Forms.TextBox textBox26;
        public System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox textBox3;
        public System.Windows.Forms.Button button4;
        public System.Windows.Forms.Button button15;
        public System.Windows.Forms.Button button16;
        public System.Windows.Forms.Button button11;
        public System.Windows.Forms.Button button12;
        public System.Windows.Forms.Panel panel7;
        public System.Windows.Forms.Label label10;
        public System.Windows.Forms.ComboBox comboBox3;
        public System.Windows.Forms.Label label11;
        public System.Windows.Forms.TextBox textBox14;
        public System.Windows.Forms.Label label13;
        public System.Windows.Forms.TextBox textBox2;
        public System.Windows.Forms.Label label15;
        public System.Windows.Forms.TextBox textBox8;
        public System.Windows.Forms.Label label17;
        public System.Windows.Forms.Button button3;
        public System.Windows.Forms.Panel panel8;
        public System.Windows.Forms.Label label18;
        public System.Windows.Forms.ComboBox comboBox5;
        public System.Windows.Forms.Label label19;
        public System.Windows.Forms.ComboBox comboBox6;
        public System.Windows.Forms.Label label20;
        public System.Windows.Forms.ComboBox comboBox7;
        public System.Windows.Forms.Button button9;
        public System.Windows.Forms.Panel panel10;
        public System.Windows.Forms.Label label21;
        public System.Windows.Forms.ComboBox comboBox9;
        public System.Windows.Forms.Label label22;
        public System.Windows.Forms.ComboBox comboBox8;
        public System.Windows.Forms.Label label23;
        public System.Windows.Forms.TextBox textBox6;
        public System.Windows.Forms.Label label24;
        public System.Windows.Forms.TextBox textBox7;
        public System.Windows.Forms.Label label25;
        public System.Windows.Forms.ComboBox comboBox4;
        public System.Windows.Forms.Label label26;
        public System.Windows.Forms.TextBox textBox5;
        public System.Windows.Forms.Label label27;
        public System.Windows.Forms.Button button29;
    }
}
