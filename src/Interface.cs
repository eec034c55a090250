/*
 * Moves updates of WinForms controls from worker threads onto the GUI thread, and runs two kinds
 * of helper thread: a timed background-colour highlight and an animated wait screen. Each
 * *Interface method checks InvokeRequired and, when it is true, calls itself again through its
 * matching delegate with Control.Invoke, so the code in its else branch runs on the control's own
 * thread. Worker threads mostly reach these methods through Form1.SelfRef.BeginInvoke followed by
 * a wait capped at asyncTimeWait. Highlight threads and the wait screen thread report that they
 * are finished through controlsBackColorThreadClose and waitScreenThreadClose, and StopAllThread
 * waits on both events. The wait screen is started by WaitScreenThreadFunc, is fed a percentage
 * through progressBarValue under lockProgressBarValue, and ends on waitScreenThreadExit or
 * Main.allThreadExit; the remaining methods fill Form1, Form2 and Form3 controls from settings,
 * device and script data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;

using static QUARIRIX.Main;
using static QUARIRIX.QUARIRIXClass;

namespace QUARIRIX
{
    /// <summary>
    /// Static holder for the cross-thread helpers and the shared events and values behind them.
    /// Because every member is static, the events and progressBarValue are shared by all callers,
    /// and only one wait screen can be tracked at a time.
    /// </summary>
    public static class Interface
    {
        //Задержка для блокировки интерфейса на случай если поток графического интерфейса будет занят (500 мс)
        public static TimeSpan asyncTimeWait = TimeSpan.FromMilliseconds(500);

        //Цветовая схема приложения--------------------------------------------
        public static Color blueColor = Color.FromArgb(147, 214, 249);
        /// <summary>
        /// blueColor above marks a relay that is switched on and a successful highlight.
        /// darkBlueColor marks button5 as the selected action tab in ResetApplicationInterface.
        /// </summary>
        public static Color darkBlueColor = Color.FromArgb(71, 171, 225);
        /// <summary>
        /// Used for a failed highlight in ControlsBackColorFunc and for the switch-count box of a
        /// relay whose bit is set in RelayInfo.
        /// </summary>
        public static Color redColor = Color.FromArgb(255, 85, 85);
        /// <summary>
        /// Background of a relay button whose bit in the relay status word is 0.
        /// </summary>
        public static Color grayColor = Color.FromArgb(240, 239, 235);
        /// <summary>
        /// Colour that highlight threads restore once they finish, and the background of a relay
        /// count box whose malfunction bit is clear.
        /// </summary>
        public static Color whiteColor = Color.FromArgb(255, 255, 255);
        public static Color greenColor = Color.FromArgb(0, 166, 0);
        public static Color blackColor = Color.FromArgb(0, 0, 0);
        //---------------------------------------------------------------------

        //Событие определяющее конец всех потоков(выполняется когда все потоки завершены)
        public static ManualResetEvent waitScreenThreadClose = new ManualResetEvent(true);
        /// <summary>
        /// Starts unsignalled and is reset again by WaitScreenThreadFunc before every new wait
        /// screen. Setting it makes WaitScreenThread close form7 and leave its loop on the next 200
        /// ms wait.
        /// </summary>
        public static ManualResetEvent waitScreenThreadExit = new ManualResetEvent(false);

        /// <summary>
        /// Set by WaitScreenThread once the wait form has been posted for display;
        /// WaitScreenThreadFunc blocks on it for up to 5 seconds so its caller does not carry on
        /// before the window appears.
        /// </summary>
        public static ManualResetEvent waitScreenThreadReady = new ManualResetEvent(false);

        //Событие устанавливает цвет блока контролов и возвращает его в исходное состояние через промежуток времени
        public static ManualResetEvent controlsBackColorThreadClose = new ManualResetEvent(true);
        //Число запущенных потоков подсветки, защищено блокировкой controlsBackColorThreadClose
        private static Int32 controlsBackColorThreadCount = 0;

        /// <summary>
        /// Percentage shown by the wait screen. WaitScreenThread sets it to 0 at start and reads it
        /// on every tick while a percentage is shown, so writers must take lockProgressBarValue and
        /// can expect it to be printed with one decimal.
        /// </summary>
        public static float progressBarValue = 0;  //Значение ProgressBar
        /// <summary>
        /// Any read or write of progressBarValue must hold this lock; a float is read and written
        /// under it as a unit by WaitScreenThread.
        /// </summary>
        public static object lockProgressBarValue = new object(); //Ресурс защиты от конкурентного доступа к progressBarValue

        //============================================================================
        //Делегаты обеспечивающие выполнение функцияй в потоке обслуживания интерфейса
        //============================================================================

        //Делегат сообщения
        public delegate void MessageBoxDelegate(Form form, String text, String title);
        /// <summary>
        /// Shows a modal OK message box. The thread test uses Form1.SelfRef while the re-entry
        /// posts to form, so form is expected to belong to the same GUI thread as Form1; when the
        /// re-entry runs, Invoke holds the calling thread until the box is dismissed.
        /// </summary>
        public static void MessageBoxInterface(Form form, String text, String title)
        {
            // False when the method is already running on Form1's thread, for example when
            // MessageBoxFunc posts it with BeginInvoke.
            if (Form1.SelfRef.InvokeRequired == true)
            {
                MessageBoxDelegate stt = new MessageBoxDelegate(MessageBoxInterface);
                // The same method runs again on the form's thread, where InvokeRequired is false
                // and the else branch shows the box.
                form.Invoke(stt, new Object[] { form, text, title });
            }
            else
            {              
                // MessageBox.Show returns only after the user presses OK, so the GUI thread runs
                // the box's modal loop in the meantime.
                MessageBox.Show(text, title, MessageBoxButtons.OK);
            }
        }
    

        //Установка выборанного элемента ComboBox
        public delegate void ComboBoxSelectIndexDelegate(Form form, ComboBox comboBox, int selectIndex);
        /// <summary>
        /// Sets the selection on the combo box's own thread. Setting SelectedIndex raises
        /// SelectedIndexChanged, and a value outside -1 to Items.Count - 1 throws
        /// ArgumentOutOfRangeException on the GUI thread, which Invoke passes back to the caller.
        /// </summary>
        public static void ComboBoxSelectIndexInterface(Form form, ComboBox comboBox, int selectIndex)
        {
            // The test uses the combo box itself, so the method works for a combo on any form
            // whose thread owns it.
            if (comboBox.InvokeRequired == true)
            {
                ComboBoxSelectIndexDelegate stt = new ComboBoxSelectIndexDelegate(ComboBoxSelectIndexInterface);
                form.Invoke(stt, new Object[] { form, comboBox, selectIndex });
            }
            else
            {              
                comboBox.SelectedIndex = selectIndex;
            }
        }


        //Добавление текстовых элементов к ComboBox
        public delegate void ComboBoxItemsAddDelegate(Form form, ComboBox comboBox, String[] items);
        /// <summary>
        /// Replaces the whole item list with the given strings in array order. An empty array
        /// leaves the list empty, and a null array fails at items.Length on the GUI thread.
        /// </summary>
        public static void ComboBoxItemsAddInterface(Form form, ComboBox comboBox, String[] items)
        {
            if (comboBox.InvokeRequired == true)
            {
                ComboBoxItemsAddDelegate stt = new ComboBoxItemsAddDelegate(ComboBoxItemsAddInterface);
                form.Invoke(stt, new Object[] { form, comboBox, items });
            }
            else
            {              
                // Clearing first means calling this twice with the same array does not leave
                // duplicate entries.
                comboBox.Items.Clear();
                for (int i = 0; i < items.Length; i++)
                {
                    comboBox.Items.Add(items[i]);
                }
            }
        }


        //Свойство Text элемента TextBox
        public delegate void TextBoxTextDelegate(Form form, TextBox textBox, String text);
        /// <summary>
        /// Writes TextBox.Text on the text box's own thread; assigning Text raises TextChanged
        /// there.
        /// </summary>
        public static void TextBoxTextInterface(Form form, TextBox textBox, String text)
        {
            if (textBox.InvokeRequired == true)
            {
                TextBoxTextDelegate stt = new TextBoxTextDelegate(TextBoxTextInterface);
                form.Invoke(stt, new Object[] { form, textBox, text });
            }
            else
            {              
                textBox.Text = text;
            }
        }


        //Свойство BackColor у контролов
        public delegate void ControlsBackColorDelegate(Form form, Control[] controls, Color backColor);
        /// <summary>
        /// Paints every control in the array with one colour. Only form.InvokeRequired is tested,
        /// so all controls in the array are expected to be created on the thread that owns form; an
        /// empty array does nothing.
        /// </summary>
        public static void ControlsBackColorInterface(Form form, Control[] controls, Color backColor)
        {
            if (form.InvokeRequired == true)
            {
                ControlsBackColorDelegate stt = new ControlsBackColorDelegate(ControlsBackColorInterface);
                form.Invoke(stt, new Object[] { form, controls, backColor });
            }
            else
            {              
                // Controls are painted in array order, all within one call on the GUI thread, so
                // the user sees the whole block change together.
                for (int i = 0; i < controls.Length; i++)
                {
                    controls[i].BackColor = backColor;
                }
            }
        }

        //Структура блока контролов
        public struct ControlsBackColorStruct
        {
            /// <summary>
            /// Form on whose thread the colour changes are made.
            /// </summary>
            public Form Form;
            /// <summary>
            /// Controls that are highlighted and restored together as one block.
            /// </summary>
            public Control[] Controls;
            /// <summary>
            /// Highlight colour: blueColor or redColor, as chosen by ControlsBackColorFunc.
            /// </summary>
            public Color NewBackColor;
            /// <summary>
            /// Colour put back once the highlight time has passed; ControlsBackColorFunc sets it to
            /// whiteColor.
            /// </summary>
            public Color DefaultBackColor;
            /// <summary>
            /// How long the highlight stays before the restore; ControlsBackColorFunc sets it to
            /// 500 ms.
            /// </summary>
            public TimeSpan TimeSpan;
        }
        /// <summary>
        /// Starts a background thread that flashes the controls blue when status is true and red
        /// when it is false, then turns them white again after 500 ms. It returns at once, so
        /// several highlights can run at the same time, each counted in
        /// controlsBackColorThreadCount.
        /// </summary>
        public static void ControlsBackColorFunc(Form form, Control[] control, bool status)
        {
            // The struct is passed to the thread as an object, so each thread gets its own boxed
            // copy of these settings.
            ControlsBackColorStruct stt = new ControlsBackColorStruct();
            stt.Controls = control;
            stt.TimeSpan = TimeSpan.FromMilliseconds(500);
            stt.Form = form;
            stt.DefaultBackColor = whiteColor;
            if (status == true)
            {
                stt.NewBackColor = blueColor;
            }
            else
            {
                stt.NewBackColor = redColor;
            }          

            // A background thread does not keep the process alive if the application exits while a
            // highlight is pending.
            Thread t = new Thread(ControlsBackColorThread);
            t.IsBackground = true;
            t.Name = "ControlsBackColorThread";
            // The count is raised and the event reset before Start, so StopAllThread cannot see
            // the event signalled while a highlight is about to begin; the lock keeps this pair
            // atomic against the decrement in ControlsBackColorThread.
            lock (controlsBackColorThreadClose)
            {
                controlsBackColorThreadCount++;
                controlsBackColorThreadClose.Reset();
            }
            // Start boxes stt, the value the thread casts back to ControlsBackColorStruct.
            t.Start(stt);   
        }
        public static void ControlsBackColorThread(Object obj)
        {
            // controlsBackColorThreadClose is reset before the thread starts and stays reset while
            // any highlight thread runs, so StopAllThread waits for the colour to be restored. The
            // last thread to finish sets it again.

            ControlsBackColorStruct stt = ((ControlsBackColorStruct)obj);

            // Posts the highlight to Form1's thread and waits at most asyncTimeWait for it to be
            // applied; if the GUI thread is busy longer, the thread carries on and the colour is
            // applied whenever the queued call runs.
            Form1.SelfRef.BeginInvoke(new ControlsBackColorDelegate(ControlsBackColorInterface), new Object[] { stt.Form, stt.Controls, stt.NewBackColor }).AsyncWaitHandle.WaitOne(asyncTimeWait);
            // Acts as an interruptible sleep: it waits for the highlight time, but returns early
            // when Main.allThreadExit is signalled, so shutdown is not delayed by 500 ms; the
            // restore below still runs in both cases.
            Main.allThreadExit.WaitOne(stt.TimeSpan);
            // Posts the restore after the highlight post, and calls posted to the same thread run
            // in posting order, so the default colour is applied after the highlight.
            Form1.SelfRef.BeginInvoke(new ControlsBackColorDelegate(ControlsBackColorInterface), new Object[] { stt.Form, stt.Controls, stt.DefaultBackColor }).AsyncWaitHandle.WaitOne(asyncTimeWait);

            // Same lock as in ControlsBackColorFunc, so the count and the event state change
            // together.
            lock (controlsBackColorThreadClose)
            {
                // Only the last running highlight signals the event. Example: two highlights
                // start, so the count is 2 and the event is reset; the first to finish brings it
                // to 1 and the event stays reset; the second brings it to 0 and sets it.
                if (--controlsBackColorThreadCount == 0)
                {
                    controlsBackColorThreadClose.Set();
                }
            }
        }

        //События для блокировки основной формы запущенной в главном потоке
        public delegate void FormShowDelegate(Form form, Form formShow, Form formParent);
        /// <summary>
        /// Centres formShow over formParent and shows it modally with form as owner. Because
        /// ShowDialog returns only when formShow closes, a BeginInvoke of this method completes
        /// only then, and callers that wait on its handle for asyncTimeWait time out and carry on
        /// while the dialog is still open.
        /// </summary>
        public static void FormShowInterface(Form form, Form formShow, Form formParent)
        {
            // Only form's thread is tested; formShow and formParent are handled on that same
            // thread.
            if (form.InvokeRequired == true)
            {
                FormShowDelegate stt = new FormShowDelegate(FormShowInterface);
                form.Invoke(stt, new object[] { form, formShow, formParent });
            }
            else
            {  
                // Without Manual, ShowDialog would apply its default start position instead of the
                // Location computed below.
                formShow.StartPosition = FormStartPosition.Manual;
                // The centre of the parent minus half the size of the shown form. Example: parent
                // at (100, 200) with size 800x600 and a 300x150 dialog gives X = 100 + 400 - 150 =
                // 350 and Y = 200 + 300 - 75 = 425.
                Point point = new Point((formParent.Location.X + (formParent.Width / 2)) - (formShow.Width / 2), (formParent.Location.Y + (formParent.Height / 2)) - (formShow.Height / 2));
                formShow.Location = point;

                // Runs a modal loop on the GUI thread; the window owned by form is disabled until
                // formShow closes.
                formShow.ShowDialog(form);
            }
        }

        public delegate void FormCloseDelegate(Form form, Form formClose);
        /// <summary>
        /// Closes formClose on form's thread. Closing a form shown with ShowDialog ends that modal
        /// loop, so a pending FormShowInterface call returns.
        /// </summary>
        public static void FormCloseInterface(Form form, Form formClose)
        {
            if (form.InvokeRequired == true)
            {
                FormCloseDelegate stt = new FormCloseDelegate(FormCloseInterface);
                form.Invoke(stt, new object[] { form, formClose });
            }
            else
            {  
                formClose.Close();
            }
        }

        //Свойство Text элемента FormName
        public delegate void FormTitleTextDelegate(Form form, String title);
        /// <summary>
        /// Sets the caption of form on its own thread; WaitScreenThread uses it to copy the label
        /// text into the wait window's title.
        /// </summary>
        public static void FormTitleTextInterface(Form form, String title)
        {
            if (form.InvokeRequired == true)
            {
                FormTitleTextDelegate stt = new FormTitleTextDelegate(FormTitleTextInterface);
                form.Invoke(stt, new Object[] { form, title });
            }
            else
            {              
                form.Text = title;
            }
        }


        //Свойство BackgroundImage элемента панели Panel
        public delegate void PanelImageDelegate(Form form, Panel panel, Image image);
        /// <summary>
        /// Puts image on the panel's background on the panel's thread. PanelImageRotateInterface
        /// then rotates whatever image object the panel holds at that time.
        /// </summary>
        public static void PanelImageInterface(Form form, Panel panel, Image image)
        {
            if (panel.InvokeRequired == true)
            {
                PanelImageDelegate stt = new PanelImageDelegate(PanelImageInterface);
                form.Invoke(stt, new Object[] { form, panel, image });
            }
            else
            {              
                panel.BackgroundImage = image;
            }
        }

        //Метод RotateFlip изображения PanelImage
        public delegate void PanelImageRotateDelegate(Form form, Panel panel, RotateFlipType rotateFlipType);
        /// <summary>
        /// Rotates the panel's current background image and repaints the panel at once. The image
        /// must already be set, because RotateFlip is called on BackgroundImage directly.
        /// </summary>
        public static void PanelImageRotateInterface(Form form, Panel panel, RotateFlipType rotateFlipType)
        {
            if (panel.InvokeRequired == true)
            {
                PanelImageRotateDelegate stt = new PanelImageRotateDelegate(PanelImageRotateInterface);
                form.Invoke(stt, new Object[] { form, panel, rotateFlipType });
            }
            else
            {              
                // RotateFlip changes the Image object itself rather than returning a new one, so
                // successive calls build up; four Rotate90FlipNone calls bring it back to the
                // start.
                panel.BackgroundImage.RotateFlip(rotateFlipType);
                // Refresh invalidates and repaints synchronously, since the panel does not know
                // its image's pixels were changed.
                panel.Refresh();
            }
        }


        //Свойство Text элемента Label
        public delegate void LabelTextDelegate(Form form, Label label, String text);
        /// <summary>
        /// Writes Label.Text on the label's own thread; the wait screen uses it for the animated
        /// description and for the percentage.
        /// </summary>
        public static void LabelTextInterface(Form form, Label label, String text)
        {
            if (label.InvokeRequired == true)
            {
                LabelTextDelegate stt = new LabelTextDelegate(LabelTextInterface);
                form.Invoke(stt, new Object[] { form, label, text });
            }
            else
            {              
                label.Text = text;
            }
        }


        //Свойство Enabled элемента Button
        public delegate void ButtonEnabledDelegate(Form form, Button button, bool enabled);
        /// <summary>
        /// Enables or disables one button on its own thread.
        /// </summary>
        public static void ButtonEnabledInterface(Form form, Button button, bool enabled)
        {
            if (button.InvokeRequired == true)
            {
                ButtonEnabledDelegate stt = new ButtonEnabledDelegate(ButtonEnabledInterface);
                form.Invoke(stt, new Object[] { form, button, enabled });
            }
            else
            {              
                button.Enabled = enabled;
            }
        }


        //Ожидание завершения потоков интерфейса
        public static byte StopAllThread(TimeSpan timeSpan)
        {
            // Each wait can take up to timeSpan, so the call can last up to twice timeSpan. If the
            // wait screen event times out, the highlight event is not checked at all. Returns 0
            // when both are signalled and 1 otherwise; both events start signalled, so with no
            // helper thread ever started this returns 0 at once.
            if ((waitScreenThreadClose.WaitOne(timeSpan) == true) && (controlsBackColorThreadClose.WaitOne(timeSpan) == true))
            {
                return (0);
            }
            return (1);
        }


        //Структура WaitScreen
        public struct WaitScreenStruct
        {
            /// <summary>
            /// Base text of label1; the loop appends 0 to 3 dots to it on successive ticks.
            /// </summary>
            public String DescriptionText;
            /// <summary>
            /// Passed to Form7. The percentage display is on unless this equals String.Empty, so a
            /// null value also turns it on.
            /// </summary>
            public String ProcentText;  
            /// <summary>
            /// Passed as is to the Form7 constructor.
            /// </summary>
            public byte CancelButtonShow;  
            /// <summary>
            /// Passed as is to the Form7 constructor.
            /// </summary>
            public int FormHeight; 
            /// <summary>
            /// Form over whose centre the wait window is placed by FormShowInterface.
            /// </summary>
            public Form ParentForm;                        
        }
        /// <summary>
        /// Starts a wait screen and blocks until it is posted for display, or for at most 5
        /// seconds. Both events are reset before the thread starts, so a ready or exit signal left
        /// over from an earlier wait screen cannot release this caller early or close the new
        /// window at once.
        /// </summary>
        public static void WaitScreenThreadFunc(WaitScreenStruct waitScreenStruct)
        {
            waitScreenThreadReady.Reset();
            waitScreenThreadExit.Reset();

            // The window's animation runs on its own thread, so the caller can do long work while
            // the GUI thread keeps painting the dialog.
            Thread t = new Thread(WaitScreenThread);
            t.IsBackground = true;
            t.Name = "WaitScreenThread";
            t.Start(waitScreenStruct);

            // The return value is ignored, so after 5 seconds the caller continues whether or not
            // the window became ready.
            waitScreenThreadReady.WaitOne(TimeSpan.FromSeconds(5));
        }

        //Поток обслуживающий информационное окно WaitScreen
        public static void WaitScreenThread(Object obj)
        {
            // Keeps StopAllThread waiting until this thread reaches the Set after its loop.
            waitScreenThreadClose.Reset();

            WaitScreenStruct waitScreenStruct = (WaitScreenStruct)obj;

            // Animation step from 0 to 3; it picks how many dots follow the description and
            // advances by one each tick.
            byte segment = 0;

            byte procentShow = 0; //0:процент не отображаем, 1:отображаем проценты
            // WaitAny returns the lowest index among signalled events, so Main.allThreadExit takes
            // priority over waitScreenThreadExit when both are set.
            ManualResetEvent[] ev = new ManualResetEvent[2] { Main.allThreadExit, waitScreenThreadExit };

            //Устанавливаем значения глобальных переменных используемых WaitScreen
            lock (lockProgressBarValue)
            {
                // The percentage from the previous wait screen is cleared before the new one can
                // show it.
                progressBarValue = 0;
            }

            //Параметры окна
            if (waitScreenStruct.ProcentText != String.Empty)
            {
                procentShow = 1;
            }
            else
            {
                procentShow = 0;
            }
            // The form is built here and then shown on Form1's thread by FormShowInterface, where
            // its modal loop runs.
            Form7 form7 = new Form7(waitScreenStruct.DescriptionText, waitScreenStruct.ProcentText, waitScreenStruct.CancelButtonShow, waitScreenStruct.FormHeight);
            // Owned by the main form, so the wait window stays above it.
            form7.Owner = Form1.SelfRef;

            // ShowDialog does not return while the window is open, so this wait always ends after
            // asyncTimeWait; it gives the GUI thread time to show the form before the updates
            // below go to Form7.SelfRef.
            Form1.SelfRef.BeginInvoke(new FormShowDelegate(FormShowInterface), new Object[] { Form1.SelfRef, form7, waitScreenStruct.ParentForm }).AsyncWaitHandle.WaitOne(asyncTimeWait);
            
            // Loads the first frame of the spinner image; each later tick rotates it by 90
            // degrees.
            Form7.SelfRef.BeginInvoke(new PanelImageDelegate(PanelImageInterface), new Object[] { Form7.SelfRef, Form7.SelfRef.panel1, QUARIRIX.Properties.Resources.wait0 }).AsyncWaitHandle.WaitOne(asyncTimeWait);

            //Окно отображено, разрешаем продолжение вызывающего потока
            waitScreenThreadReady.Set();

            // Runs one animation tick about every 200 ms, plus however long the posted UI updates
            // take, until one of the two events ends it.
            while (true)
            {
                //Ожидаем события завершения в течение 200 мс
                int index = ManualResetEvent.WaitAny(ev, TimeSpan.FromMilliseconds(200));
                // On application shutdown the loop ends without closing form7 here.
                if (index == 0) //Событие Main.allThreadExit
                {
                    break; //Выход из цикла while(true)
                }
                else if (index == 1)
                {                    
                    // The close is posted to Form1's thread, the thread running the dialog's modal
                    // loop; closing it also lets the pending FormShowInterface call return.
                    Form1.SelfRef.BeginInvoke(new FormCloseDelegate(FormCloseInterface), new Object[] { Form1.SelfRef, form7 }).AsyncWaitHandle.WaitOne(asyncTimeWait);
                    break; //Выход из цикла while(true)
                }
                else
                {
                    // Each of the four steps turns the spinner a quarter turn and writes the
                    // description with 0, 1, 2 or 3 dots. Example: with DescriptionText "Search"
                    // the label shows "Search", "Search.", "Search.." and "Search..." on four
                    // ticks in a row, then starts again.
                    if (segment == 0)
                    {
                        Form7.SelfRef.BeginInvoke(new PanelImageRotateDelegate(PanelImageRotateInterface), new Object[] { Form7.SelfRef, Form7.SelfRef.panel1, RotateFlipType.Rotate90FlipNone}).AsyncWaitHandle.WaitOne(asyncTimeWait);
                        Form7.SelfRef.BeginInvoke(new LabelTextDelegate(LabelTextInterface), new Object[] { Form7.SelfRef, Form7.SelfRef.label1, waitScreenStruct.DescriptionText }).AsyncWaitHandle.WaitOne(asyncTimeWait);                      
                    }
                    if (segment == 1)
                    {
                        Form7.SelfRef.BeginInvoke(new PanelImageRotateDelegate(PanelImageRotateInterface), new Object[] { Form7.SelfRef, Form7.SelfRef.panel1, RotateFlipType.Rotate90FlipNone}).AsyncWaitHandle.WaitOne(asyncTimeWait);
                        Form7.SelfRef.BeginInvoke(new LabelTextDelegate(LabelTextInterface), new Object[] { Form7.SelfRef, Form7.SelfRef.label1, waitScreenStruct.DescriptionText + "." }).AsyncWaitHandle.WaitOne(asyncTimeWait);                     
                    }
                    if (segment == 2)
                    {
                        Form7.SelfRef.BeginInvoke(new PanelImageRotateDelegate(PanelImageRotateInterface), new Object[] { Form7.SelfRef, Form7.SelfRef.panel1, RotateFlipType.Rotate90FlipNone}).AsyncWaitHandle.WaitOne(asyncTimeWait);
                        Form7.SelfRef.BeginInvoke(new LabelTextDelegate(LabelTextInterface), new Object[] { Form7.SelfRef, Form7.SelfRef.label1, waitScreenStruct.DescriptionText + ".." }).AsyncWaitHandle.WaitOne(asyncTimeWait);                       
                    }
                    if (segment == 3)
                    {
                        Form7.SelfRef.BeginInvoke(new PanelImageRotateDelegate(PanelImageRotateInterface), new Object[] { Form7.SelfRef, Form7.SelfRef.panel1, RotateFlipType.Rotate90FlipNone}).AsyncWaitHandle.WaitOne(asyncTimeWait);
                        Form7.SelfRef.BeginInvoke(new LabelTextDelegate(LabelTextInterface), new Object[] { Form7.SelfRef, Form7.SelfRef.label1, waitScreenStruct.DescriptionText + "..." }).AsyncWaitHandle.WaitOne(asyncTimeWait);
                    }

                    // Reads the shared value under the lock and formats it outside it, so the lock
                    // is held only for the copy.
                    if (procentShow == 1)
                    {
                        float prgbrValue;
                        lock (lockProgressBarValue)
                        {
                            prgbrValue = progressBarValue;
                        }
                        // F1 with the invariant culture always gives one decimal and a dot as
                        // separator; for example 37.5 gives "37.5%" and 12 gives "12.0%".
                        Form7.SelfRef.BeginInvoke(new LabelTextDelegate(LabelTextInterface), new Object[] { Form7.SelfRef, Form7.SelfRef.label2, prgbrValue.ToString("F1", CultureInfo.InvariantCulture) + "%" }).AsyncWaitHandle.WaitOne(asyncTimeWait);
                    }

                    // The title is built from the labels' Text as read when the argument array is
                    // created, after the updates above were posted; for example it can read "37.5%
                    // Search..".
                    if (procentShow == 1)
                    {
                        Form7.SelfRef.BeginInvoke(new FormTitleTextDelegate(FormTitleTextInterface), new Object[] { Form7.SelfRef, Form7.SelfRef.label2.Text + " " + Form7.SelfRef.label1.Text }).AsyncWaitHandle.WaitOne(asyncTimeWait);
                    }
                    else
                    {
                        Form7.SelfRef.BeginInvoke(new FormTitleTextDelegate(FormTitleTextInterface), new Object[] { Form7.SelfRef, Form7.SelfRef.label1.Text }).AsyncWaitHandle.WaitOne(asyncTimeWait);
                    }

                    // Steps run 0, 1, 2, 3, 0, ..., so the dots and the quarter turns repeat every
                    // four ticks.
                    segment += 1;
                    if (segment >= 4)
                    {
                        segment = 0;
                    }
                }
            }

            // Reached after either event ends the loop; it lets StopAllThread return 0 for the
            // wait screen.
            waitScreenThreadClose.Set(); 
        }


        /// <summary>
        /// Shows a message box from any thread without blocking it for long: the call is posted to
        /// Form1's thread, and since the box is modal the wait ends after asyncTimeWait while the
        /// box is still open.
        /// </summary>
        public static void MessageBoxFunc(Form form, String text, String title)
        {
            Form1.SelfRef.BeginInvoke(new MessageBoxDelegate(MessageBoxInterface), new Object[] { form, text, title }).AsyncWaitHandle.WaitOne(asyncTimeWait);
        }


        //Форматирование UInt16 к String
        public static string FormatToBinary(UInt16 value)
        {
            // Builds the text of the low 12 bits, most significant bit first, in groups of four,
            // with a space before each group. Bits 12 to 15 are not printed.
            String binaryString = String.Empty;

            for (int i = 11; i >= 0; i--)
            {
                //Проверяем трит****->(i=3,7) или *****->(i=11)
                if((i == 3) || (i == 7) || (i == 11))
                {
                    // Example: 0x0A5C has bits 11 to 0 equal to 1010 0101 1100, giving " 1010 0101
                    // 1100", which is 15 characters with a leading space.
                    binaryString += " " + ((value >> i) & 0x01).ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    binaryString += ((value >> i) & 0x01).ToString(CultureInfo.InvariantCulture);
                }
            }

            return (binaryString);
        }


        //Форма успешного завершения инициализации приложения
        public delegate void ApplicationInitializationDelegate(ApplicationSettingStruct applicationSettingStruct);
        /// <summary>
        /// Puts the saved settings into the connection controls of Form1 on its thread: it lists
        /// the serial ports, selects the saved port when it is present, selects the baud rate and
        /// shows the address. Reset at the end must stay after the last combo box change.
        /// </summary>
        public static void ApplicationInitializationInterface(ApplicationSettingStruct applicationSettingStruct)
        {
            if (Form1.SelfRef.InvokeRequired == true)
            {
                ApplicationInitializationDelegate stt = new ApplicationInitializationDelegate(ApplicationInitializationInterface);
                Form1.SelfRef.Invoke(stt, new Object[] { applicationSettingStruct });
            }
            else
            {
                //Внимание!!!
                //Событие блокирует обработку элемента comboBox1
                //применяется для выполнения операция с comboBox1,
                //comboBox2, comboBox3, comboBox3 необходимо выполнять после разрешения SelectedIndexChanged
                Form1.SelfRef.comboBoxSelectedIndexChanged.Set();
                //----------------------------------------------------------------------
                //Заполнение элемента ComboBox списком доступных COM -портов
                String[] portName;
                // n is the count returned by GetPortName; only when it is positive is the port
                // list used.
                int n = QUARIRIX.Form1.SelfRef.GetPortName(out portName);
                if(n > 0)
                {
                    // Items are appended to whatever comboBox1 already holds.
                    for (int i = 0; i < portName.Length; i++)
                    {
                        Form1.SelfRef.comboBox1.Items.Add(portName[i]);
                    }
                    for (int i = 0; i < portName.Length; i++)
                    {
                        // Plain, case-sensitive string comparison. If the saved name is not among
                        // the ports, comboBox1 keeps its current selection.
                        if(portName[i] == applicationSettingStruct.PortName)
                        {
                            Form1.SelfRef.comboBox1.SelectedIndex = i;
                            break;
                        }
                    }
                }


                // The BaudRate index is used directly as the combo index, so the index order
                // has to match the order of the comboBox2 items.
                Form1.SelfRef.comboBox2.SelectedIndex = applicationSettingStruct.BaudRate;
                // The address is printed with the invariant culture, so it has no group
                // separators.
                Form1.SelfRef.textBox1.Text = applicationSettingStruct.AddressSL.ToString(CultureInfo.InvariantCulture);

                //Событие разрешает обработку элемента comboBox1
                Form1.SelfRef.comboBoxSelectedIndexChanged.Reset();
            }
        }

        //Форма запроса нового обновления
        public delegate void UpdateApplicationDelegate(String currentVersion, String actualVersion, String link);
        /// <summary>
        /// Opens the update dialog modally, owned by Form1. When called from a worker thread,
        /// Invoke keeps that thread blocked until the user closes the dialog.
        /// </summary>
        public static void UpdateApplicationInterface(String currentVersion, String actualVersion, String link)
        {
            if (Form1.SelfRef.InvokeRequired == true)
            {
                UpdateApplicationDelegate stt = new UpdateApplicationDelegate(UpdateApplicationInterface);
                Form1.SelfRef.Invoke(stt, new Object[] {currentVersion, actualVersion, link});
            }
            else
            {
                Form6 form6 = new Form6(currentVersion, actualVersion, link);
                form6.Owner = Form1.SelfRef;
                form6.ShowDialog();
            }
        }

        //Форма успешного завершения инициализации устройства
        public delegate void DeviceInitializationDelegate(DeviceStruct dStruct);
        /// <summary>
        /// Fills the main window and the device settings page from a device reply on Form1's
        /// thread. Combo box indexes are taken straight from device fields, so a value outside a
        /// combo's item range throws here.
        /// </summary>
        public static void DeviceInitializationInterface(DeviceStruct dStruct)
        {
            if (Form1.SelfRef.InvokeRequired == true)
            {
                DeviceInitializationDelegate stt = new DeviceInitializationDelegate(DeviceInitializationInterface);
                Form1.SelfRef.Invoke(stt, new Object[] { dStruct });
            }
            else
            {
                //Внимание!!!
                //Событие блокирует обработку элемента comboBox1
                //применяется для выполнения операция с comboBox1,
                //comboBox2, comboBox3, comboBox3 необходимо выполнять после разрешения SelectedIndexChanged
                Form1.SelfRef.comboBoxSelectedIndexChanged.Set();
                //----------------------------------------------------------------------

                //Свойства устройства в главном окне приложения
                Form1.SelfRef.label14.Text = dStruct.SoftwareVersion + "(" + dStruct.SoftwareDate + ")";
                // Pads the serial number with zeros to seven digits; for example 4521 becomes
                // "0004521".
                Form1.SelfRef.label16.Text = dStruct.SerialNumber.ToString("0000000", CultureInfo.InvariantCulture);
                Form1.SelfRef.label12.Text = dStruct.DeviceName;
                Form1.SelfRef.textBox9.Text = dStruct.ErrorCounterValue.ToString(CultureInfo.InvariantCulture); //счетчик ошибок Хабом


                //Свойства устройства окна 3 ---> Настройка устройства
                Form1.SelfRef.comboBox3.Items.Clear();
                // comboBox3 is rebuilt from comboBox2 so both list the same baud rates and the
                // same index works for both.
                for (int i = 0; i < Form1.SelfRef.comboBox2.Items.Count; i++)
                {
                    // Each item is copied as its ToString text.
                    Form1.SelfRef.comboBox3.Items.Add(Form1.SelfRef.comboBox2.Items[i].ToString());
                }
                // Valid only because comboBox3 was just filled with comboBox2's items, so the
                // index order matches the baud rate order.
                Form1.SelfRef.comboBox3.SelectedIndex = dStruct.BaudRate;
                Form1.SelfRef.textBox14.Text = dStruct.AddressSL.ToString(CultureInfo.InvariantCulture);
                Form1.SelfRef.textBox2.Text = dStruct.SerialNumber.ToString("0000000", CultureInfo.InvariantCulture);
                Form1.SelfRef.textBox8.Text = dStruct.DeviceName;

                // One bit per relay for 12 relays: bit i of CurrentRelayStatus colours relay
                // button i and bit i of RelayInfo colours count box i. Example: CurrentRelayStatus
                // 0x0005 turns relays 0 and 2 blue and the rest gray.
                for (byte i = 0; i < 12; i++)
                {
                    //Состояние реле
                    if ((dStruct.CurrentRelayStatus >> i & 0x01) == 1)
                    {
                        Form1.SelfRef.relayButton[i].BackColor = blueColor;
                    }
                    else
                    {
                        Form1.SelfRef.relayButton[i].BackColor = grayColor;
                    }

                    //Количество переключений
                    Form1.SelfRef.relayTextBox[i].Text = dStruct.RelaySwitchCount[i].ToString(CultureInfo.InvariantCulture);

                    //Состояние реле MalfunctionCounter
                    if ((dStruct.RelayInfo & (0x01 << i)) == (0x01 << i))
                    {
                        // A set bit in RelayInfo marks the relay's count box red.
                        Form1.SelfRef.relayTextBox[i].BackColor = redColor;
                    }
                    else
                    {
                        Form1.SelfRef.relayTextBox[i].BackColor = whiteColor;
                    }
                }

                //Ресурс переключения
                Form1.SelfRef.textBox3.Text = dStruct.RelaySwitchMaxValue.ToString(CultureInfo.InvariantCulture);

                // comboBox5 is laid out as 0 for no action, 1 for the user state, then one-time
                // scripts from index 2 and looped scripts from index 5. Example: a looped script
                // with ScriptNumberForDeviceOn 1 selects index 6. With these offsets, script
                // numbers 0 to 2 are told apart; any other action value leaves the selection
                // unchanged.
                if (dStruct.ActionForDeviceOn == DeviceAction.NotAction)
                {
                    Form1.SelfRef.comboBox5.SelectedIndex = 0;
                }
                else if (dStruct.ActionForDeviceOn == DeviceAction.ToUserState)
                {
                    Form1.SelfRef.comboBox5.SelectedIndex = 1;
                }
                else if (dStruct.ActionForDeviceOn == DeviceAction.UserScript)
                {
                    Form1.SelfRef.comboBox5.SelectedIndex = (2 + dStruct.ScriptNumberForDeviceOn);
                }
                else if (dStruct.ActionForDeviceOn == DeviceAction.UserScriptLoop)
                {
                    Form1.SelfRef.comboBox5.SelectedIndex = (5 + dStruct.ScriptNumberForDeviceOn);
                }

                // comboBox6 uses the same layout as comboBox5, with the error action and
                // ScriptNumberForError.
                if (dStruct.ActionForError == DeviceAction.NotAction)
                {
                    Form1.SelfRef.comboBox6.SelectedIndex = 0;
                }
                else if(dStruct.ActionForError == DeviceAction.ToUserState)
                {
                    Form1.SelfRef.comboBox6.SelectedIndex = 1;
                }
                else if (dStruct.ActionForError == DeviceAction.UserScript)
                {
                    Form1.SelfRef.comboBox6.SelectedIndex = (2 + dStruct.ScriptNumberForError);
                }
                else if (dStruct.ActionForError == DeviceAction.UserScriptLoop)
                {
                    Form1.SelfRef.comboBox6.SelectedIndex = (5 + dStruct.ScriptNumberForError);
                }

                //Запуск скрипта
                Form1.SelfRef.comboBox7.SelectedIndex = dStruct.ScriptNumberForCommand;

                //PWM---------------------
                if (dStruct.PWMState == 0)
                {
                    Form1.SelfRef.comboBox9.SelectedIndex = 0;
                }
                else if (dStruct.PWMInitValue == 0)
                {
                    Form1.SelfRef.comboBox9.SelectedIndex = 1;
                }
                else
                {
                    Form1.SelfRef.comboBox9.SelectedIndex = 2;
                }
                Form1.SelfRef.comboBox8.SelectedIndex = dStruct.PWMPrescaler;
                Form1.SelfRef.textBox6.Text = dStruct.PWMResolution.ToString(CultureInfo.InvariantCulture);
                // PWMTime is stored in tenths and shown with one decimal; for example 125 gives
                // "12.5".
                Form1.SelfRef.textBox7.Text = (dStruct.PWMTime / 10.0).ToString("F1", CultureInfo.InvariantCulture);

                //Сторожевой таймер
                Form1.SelfRef.comboBox4.SelectedIndex = dStruct.TimerState;              
                // Time uses the same tenths scale as PWMTime; for example 30 gives "3.0".
                Form1.SelfRef.textBox5.Text = (dStruct.Time / 10.0).ToString("F1", CultureInfo.InvariantCulture);
                //--------------------------

                //Событие разрешает обработку элемента comboBox1
                Form1.SelfRef.comboBoxSelectedIndexChanged.Reset();
                //----------------------------------------------------------------------
            }
        }

        //Метод ManualInitFindDevice 
        //mode = 0 --> Отключение приложения
        //mode = 1 --> Состояние подключено
        //mode = 2 --> Подготовка к поиску устройства
        public delegate void InitFindDeviceDelegate(int mode);
        /// <summary>
        /// Switches the connection controls between states; a mode other than 0, 1 or 2 changes
        /// nothing.
        /// </summary>
        public static void InitFindDeviceInterface(int mode)
        {
            if (Form1.SelfRef.InvokeRequired == true)
            {
                InitFindDeviceDelegate stt = new InitFindDeviceDelegate(InitFindDeviceInterface);
                Form1.SelfRef.Invoke(stt, new Object[] { mode });
            }
            else
            {
                switch(mode)
                {
                    case 0: //Отключение приложения
                        {
                            //Заблокирован выбор последовательного порта и системного адреса
                            Form1.SelfRef.comboBox1.Enabled = false;
                            Form1.SelfRef.comboBox2.Enabled = false;
                            Form1.SelfRef.textBox1.Enabled = false;

                            //Кнопка подключения находиться в состоянии загрузки
                            Form1.SelfRef.button1.Enabled = false;
                            Form1.SelfRef.button2.Enabled = false;
                        }
                        break;
                    case 1: //Подключение
                        {
                            // Mode 1 does not re-enable comboBox1, comboBox2, textBox1 or button2,
                            // so after mode 0 they stay disabled while connected.
                            Form1.SelfRef.button1.Text = "Отключение";
                            Form1.SelfRef.button1.Enabled = true;//Разрешаем отключить от коннектора
                            Form1.SelfRef.button6.Enabled = Form1.SelfRef.button7.Enabled = Form1.SelfRef.button8.Enabled = true;
                            Form1.SelfRef.button29.Enabled = true; //оставить подключенным                       
                        }
                        break;
                    case 2: //Подготовка к поиску устройства
                        {
                            Form1.SelfRef.comboBox1.Enabled = true;//Позволяем выбирать последовательный порт
                            Form1.SelfRef.comboBox2.Enabled = true;
                            Form1.SelfRef.textBox1.Enabled = true;//Разрешаем изменить системный адрес

                            Form1.SelfRef.button1.Enabled = true;//Включаем кнопку Подключение/отключение
                            Form1.SelfRef.button2.Enabled = true;//Включаем кнопку Поиск подключенных устройств
                        }
                        break;
                }
            }
        }


        //Обновляем состояния реле
        public delegate void RelayStatusDelegate(UInt16 relayStatus);
        /// <summary>
        /// Recolours the 12 relay buttons from one status word, bit i for button i, with the same
        /// rule used in DeviceInitializationInterface; bits 12 to 15 are ignored.
        /// </summary>
        public static void RelayStatusInterface(UInt16 relayStatus)
        {
            if (Form1.SelfRef.InvokeRequired == true)
            {
                RelayStatusDelegate stt = new RelayStatusDelegate(RelayStatusInterface);
                Form1.SelfRef.Invoke(stt, new Object[] { relayStatus });
            }
            else
            {
                for (byte i = 0; i < 12; i++)
                {
                    //Состояние реле
                    if ((relayStatus >> i & 0x01) == 1)
                    {
                        Form1.SelfRef.relayButton[i].BackColor = blueColor;
                    }
                    else
                    {
                        Form1.SelfRef.relayButton[i].BackColor = grayColor;
                    }
                }
            }
        }


        //Обновляем информацию о неисправности реле
        public delegate void RelayInfoDelegate(UInt16 relayInfo);
        /// <summary>
        /// Marks the count box of each of the 12 relays red or white from bit i of relayInfo; bits
        /// 12 to 15 are ignored.
        /// </summary>
        public static void RelayInfoInterface(UInt16 relayInfo)
        {
            if (Form1.SelfRef.InvokeRequired == true)
            {
                RelayInfoDelegate stt = new RelayInfoDelegate(RelayInfoInterface);
                Form1.SelfRef.Invoke(stt, new Object[] { relayInfo });
            }
            else
            {
                for (int i = 0; i < 12; i++)
                {
                    //Состояние реле MalfunctionCounter
                    if ((relayInfo & (0x01 << i)) == (0x01 << i))
                    {
                        Form1.SelfRef.relayTextBox[i].BackColor = redColor;
                    }
                    else
                    {
                        Form1.SelfRef.relayTextBox[i].BackColor = whiteColor;
                    }
                }
            }
        }

        //Обновляем счетчики переключения
        public delegate void RelaySwitchCountDelegate(Int64[] relaySwitchCount);
        /// <summary>
        /// Writes the switch count of each of the 12 relays into its text box; the array must hold
        /// at least 12 values or the loop throws IndexOutOfRangeException.
        /// </summary>
        public static void RelaySwitchCountInterface(Int64[] relaySwitchCount)
        {
            if (Form1.SelfRef.InvokeRequired == true)
            {
                RelaySwitchCountDelegate stt = new RelaySwitchCountDelegate(RelaySwitchCountInterface);
                Form1.SelfRef.Invoke(stt, new Object[] { relaySwitchCount });
            }
            else
            {
                for (byte i = 0; i < 12; i++)
                {
                    Form1.SelfRef.relayTextBox[i].Text = relaySwitchCount[i].ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        //Изменение состояний Off или On
        public delegate void ChangeRelayStateDelegate(int mode);
        /// <summary>
        /// Mode 0 disables and mode 1 enables the relay controls together with the action buttons;
        /// any other mode changes nothing. The loop follows relayButton.Length, so relayTextBox
        /// must be at least as long.
        /// </summary>
        public static void ChangeRelayStateInterface(int mode)
        {
            if (Form1.SelfRef.InvokeRequired == true)
            {
                ChangeRelayStateDelegate stt = new ChangeRelayStateDelegate(ChangeRelayStateInterface);
                Form1.SelfRef.Invoke(stt, new Object[] { mode });
            }
            else
            {
                if (mode == 0)
                {
                    for (byte i = 0; i < Form1.SelfRef.relayButton.Length; i++)
                    {
                        Form1.SelfRef.relayButton[i].Enabled = false;
                        Form1.SelfRef.relayTextBox[i].Enabled = false;
                    }
                    Form1.SelfRef.textBox3.Enabled = false;
                    Form1.SelfRef.button15.Enabled = false;
                    Form1.SelfRef.button16.Enabled = false;
                    Form1.SelfRef.button4.Enabled = false;

                    Form1.SelfRef.button6.Enabled = false;
                    Form1.SelfRef.button7.Enabled = false;
                    Form1.SelfRef.button8.Enabled = false;
                }
                else if (mode == 1)
                {
                    for (byte i = 0; i < Form1.SelfRef.relayButton.Length; i++)
                    {
                        Form1.SelfRef.relayButton[i].Enabled = true;
                        Form1.SelfRef.relayTextBox[i].Enabled = true;
                    }
                    Form1.SelfRef.textBox3.Enabled = true;
                    Form1.SelfRef.button15.Enabled = true;
                    Form1.SelfRef.button16.Enabled = true;
                    Form1.SelfRef.button4.Enabled = true; //Сброс количества переключений

                    Form1.SelfRef.button6.Enabled = true;
                    Form1.SelfRef.button7.Enabled = true;
                    Form1.SelfRef.button8.Enabled = true;                    
                }
            }
        }

        //Делегат для отображения скриптов
        public delegate void ScriptIntervalShowDelegate(List<TaskIntervalStruct> script);
        /// <summary>
        /// Lists interval scripts in Form2 and switches the editor to the interval page. Example:
        /// relay 0x0003 with 500 ms on and 2 s off is listed as " 0000 0000 0011/500 мс/2 с".
        /// </summary>
        public static void ScriptIntervalShowInterface(List<TaskIntervalStruct> script)
        {
            if (Form2.SelfRef.InvokeRequired == true)
            {
                ScriptIntervalShowDelegate stt = new ScriptIntervalShowDelegate(ScriptIntervalShowInterface);
                Form2.SelfRef.Invoke(stt, new Object[] { script });
            }
            else
            {
                Form2.SelfRef.listBox1.Items.Clear();

                // The event is held set only while radioButton1 is checked in code, in the same
                // way comboBoxSelectedIndexChanged brackets code changes on Form1.
                Form2.SelfRef.radioButtonCheckedChanged.Set();
                Form2.SelfRef.radioButton1.Checked = true;
                Form2.SelfRef.radioButtonCheckedChanged.Reset();
                Form2.SelfRef.panel3.Visible = true;
                Form2.SelfRef.panel4.Visible = false;
                Form2.SelfRef.panel5.Visible = false;

                Form2.SelfRef.label3.Text = "Выбор реле:";

                // Both buttons stay disabled after a reload until something enables them again.
                Form2.SelfRef.button5.Enabled = false; //изменить текущие данные
                Form2.SelfRef.button9.Enabled = false; //Удалить данные из памяти MemorySL или MemoryUSB    

                foreach (TaskIntervalStruct sTask in script)
                {
                    String funcText;                    

                    funcText = FormatToBinary(sTask.Relay) + "/" + sTask.IntervalOn.ToString(CultureInfo.InvariantCulture) + " ";
                    // The slash is added together with the unit, so a unit code outside 0 to 3
                    // drops both the unit and the separator, for example "500 2 с".
                    switch (sTask.IntervalOnValueName)
                    {
                        case 0:
                            funcText += "мс" + "/";
                            break;
                        case 1:
                            funcText += "с" + "/";
                            break;
                        case 2:
                            funcText += "мин" + "/";
                            break;
                        case 3:
                            funcText += "ч" + "/";
                            break;
                    }

                    funcText += sTask.IntervalOff.ToString(CultureInfo.InvariantCulture) + " ";
                    switch (sTask.IntervalOffValueName)
                    {
                        case 0:
                            funcText += "мс";
                            break;
                        case 1:
                            funcText += "с";
                            break;
                        case 2:
                            funcText += "мин";
                            break;
                        case 3:
                            funcText += "ч";
                            break;
                    }

                    Form2.SelfRef.listBox1.Items.Add(funcText);
                }
            }
        }
        public delegate void ScriptTimeShowDelegate(List<TaskTimeStruct> script);
        /// <summary>
        /// Lists time-of-day scripts in Form2 and shows the time page. Example: relay 0x0001,
        /// status 1, at 7:05:00 is listed as " 0000 0000 0001/1/07:05:00", because "00" pads each
        /// part to two digits.
        /// </summary>
        public static void ScriptTimeShowInterface(List<TaskTimeStruct> script)
        {
            if (Form2.SelfRef.InvokeRequired == true)
            {
                ScriptTimeShowDelegate stt = new ScriptTimeShowDelegate(ScriptTimeShowInterface);
                Form2.SelfRef.Invoke(stt, new Object[] { script });
            }
            else
            {
                Form2.SelfRef.listBox1.Items.Clear();

                // Same set, check, reset sequence as in ScriptIntervalShowInterface, here for
                // radioButton2.
                Form2.SelfRef.radioButtonCheckedChanged.Set();
                Form2.SelfRef.radioButton2.Checked = true;
                Form2.SelfRef.radioButtonCheckedChanged.Reset();
                Form2.SelfRef.panel3.Visible = false;
                Form2.SelfRef.panel4.Visible = true;
                Form2.SelfRef.panel5.Visible = false;

                Form2.SelfRef.label3.Text = "Выбор реле:";

                Form2.SelfRef.button5.Enabled = false; //изменить текущие данные
                Form2.SelfRef.button9.Enabled = false; //Удалить данные из памяти MemorySL или MemoryUSB


                foreach (TaskTimeStruct sTask in script)
                {
                    String funcText;

                    funcText = FormatToBinary(sTask.Relay) + "/" + sTask.Status.ToString(CultureInfo.InvariantCulture) + "/" + sTask.Hours.ToString("00", CultureInfo.InvariantCulture) + ":" + sTask.Minutes.ToString("00", CultureInfo.InvariantCulture) + ":" + sTask.Seconds.ToString("00", CultureInfo.InvariantCulture);

                    Form2.SelfRef.listBox1.Items.Add(funcText);
                }
            }
        }
        public delegate void ScriptSequenceShowDelegate(List<TaskSequenceStruct> script);
        /// <summary>
        /// Lists sequence scripts in Form2, shows the sequence page and renames label3 to "Выбор
        /// взводимых реле:". Example: relay 0x0004 for 3 minutes is listed as " 0000 0000 0100/3
        /// мин".
        /// </summary>
        public static void ScriptSequenceShowInterface(List<TaskSequenceStruct> script)
        {
            if (Form2.SelfRef.InvokeRequired == true)
            {
                ScriptSequenceShowDelegate stt = new ScriptSequenceShowDelegate(ScriptSequenceShowInterface);
                Form2.SelfRef.Invoke(stt, new Object[] { script });
            }
            else
            {
                Form2.SelfRef.listBox1.Items.Clear();

                Form2.SelfRef.radioButtonCheckedChanged.Set();
                
                Form2.SelfRef.radioButton5.Checked = true;
                Form2.SelfRef.radioButtonCheckedChanged.Reset();
                Form2.SelfRef.panel3.Visible = false;
                Form2.SelfRef.panel4.Visible = false;
                Form2.SelfRef.panel5.Visible = true;
                Form2.SelfRef.label3.Text = "Выбор взводимых реле:";

                Form2.SelfRef.button5.Enabled = false; //изменить текущие данные
                Form2.SelfRef.button9.Enabled = false; //Удалить данные из памяти MemorySL или MemoryUSB    

                foreach (TaskSequenceStruct sTask in script)
                {
                    String funcText;


                    funcText = FormatToBinary(sTask.Relay) + "/" + sTask.DurationValue.ToString(CultureInfo.InvariantCulture) + " ";
                    // A unit code outside 0 to 3 leaves the value followed only by a space.
                    switch (sTask.DurationValueName)
                    {
                        case 0:
                            funcText += "мс";
                            break;
                        case 1:
                            funcText += "с";
                            break;
                        case 2:
                            funcText += "мин";
                            break;
                        case 3:
                            funcText += "ч";
                            break;
                    }
                    
                    Form2.SelfRef.listBox1.Items.Add(funcText);
                }
            }
        }

        public delegate void RefreshScriptDelegate(byte scriptNumber, ushort[] relayStatus, ushort[] timeLength);
        /// <summary>
        /// Rebuilds the Form3 step list from two parallel arrays, one entry per step, numbered from
        /// 1. timeLength is in tenths of a second and must be at least as long as relayStatus.
        /// Example: status 0x0001 with time 25 at index 0 gives "1| 0000 0000 0001 |2.5 c".
        /// </summary>
        public static void RefreshScriptInterface(byte scriptNumber, ushort[] relayStatus, ushort[] timeLength)
        {
            if (Form3.SelfRef.InvokeRequired == true)
            {
                RefreshScriptDelegate stt = new RefreshScriptDelegate(RefreshScriptInterface);
                Form3.SelfRef.Invoke(stt, new Object[] {scriptNumber, relayStatus, timeLength });
            }
            else
            {
                // The selection is saved and restored around the rebuild so refreshing a script
                // keeps the user's row, or the last row when the list got shorter past it.
                Int32 selectedIndex = Form3.SelfRef.listBox1.SelectedIndex;

                Form3.SelfRef.listBox1.Items.Clear();
                for (int i = 0; i < relayStatus.Length; i++)
                {
                    Form3.SelfRef.listBox1.Items.Add((i + 1).ToString(CultureInfo.InvariantCulture) + "|" + FormatToBinary(relayStatus[i]) + " |" + (timeLength[i] / 10.0).ToString("F1", CultureInfo.InvariantCulture) + " c");
                }
                // Worked cases: row 7 selected and 5 new rows gives row 4; no selection (-1) stays
                // -1; an empty list gives Count - 1 = -1, which clears the selection.
                Form3.SelfRef.listBox1.SelectedIndex = Math.Min(selectedIndex, Form3.SelfRef.listBox1.Items.Count - 1);
            }
        }

        //Форма отключения приложения от основного COM -порта
        public delegate void ResetApplicationDelegate();
        /// <summary>
        /// Puts Form1 back into its disconnected layout: connection controls enabled, device
        /// details cleared, and the relay action page shown as the selected tab.
        /// </summary>
        public static void ResetApplicationInterface()
        {
            if (Form1.SelfRef.InvokeRequired == true)
            {
                ResetApplicationDelegate stt = new ResetApplicationDelegate(ResetApplicationInterface);
                Form1.SelfRef.Invoke(stt, new Object[] { });
            }
            else
            {
                Form1.SelfRef.comboBox1.Enabled = true;//Позволяем выбирать последовательный порт
                Form1.SelfRef.comboBox2.Enabled = true; //Позволяем выбирать скорость порта
                Form1.SelfRef.textBox1.Enabled = true;

                Form1.SelfRef.button1.Text = "Подключение";
                Form1.SelfRef.button1.Enabled = true; //Разрешаем кнопку подключиться к коннектору
                Form1.SelfRef.button2.Enabled = true; //Включаем кнопку определить подключенные устройства

                //очистка свойств устройства
                Form1.SelfRef.label14.Text = String.Empty;
                Form1.SelfRef.label16.Text = String.Empty;
                Form1.SelfRef.textBox9.Text = String.Empty;
                Form1.SelfRef.label12.Text = String.Empty;

                //Завершаем работу с устройством
                Form1.SelfRef.button29.Enabled = false; //Запретить НЕ ОТКЛЮЧАТЬСЯ ПОСЛЕ завершения работы приложения

                //Действия
                Form1.SelfRef.button5.Enabled = true; //Действия - вкладка Реле

                // The three action tab buttons are disabled and painted light blue, while button5
                // is painted dark blue as the active tab.
                Form1.SelfRef.button6.Enabled = Form1.SelfRef.button7.Enabled = Form1.SelfRef.button8.Enabled = false;
                Form1.SelfRef.button6.BackColor = Form1.SelfRef.button7.BackColor = Form1.SelfRef.button8.BackColor = blueColor;
                Form1.SelfRef.button5.BackColor = darkBlueColor;

                // Only panel9 stays visible, the page that goes with button5.
                Form1.SelfRef.panel8.Visible = false;
                Form1.SelfRef.panel10.Visible = false;
                Form1.SelfRef.panel7.Visible = false;
                Form1.SelfRef.panel9.Visible = true;
            }
        }
    }
}
