/*
 * Runs a dialog where a teacher signs students in with handheld devices and then saves each
 * device-to-student binding for one class. Loading builds the student list from locally stored
 * classes and waits until the main form's connection state is known. It then starts a background
 * loop that polls the connection every second and enables or disables the sign button. Starting a
 * sign-in or supplement round configures and starts the shared device object. Each key event
 * reaches SDKConn_SDKVoteEvt through Sin_KeyStatus, which records device number to student number
 * in signedStudentDict and updates row status text and icons. Binding writes every recorded pair,
 * commits and closes; isBinded, displayState and currentMethod are shared between the handlers and
 * the polling thread.
 */
using Business;
using Comm;
using TeacherTerminal.Comm.LoadingForm;
using DAL;
using Model;
using Model.Enum;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace TeacherTerminal
{
    /// <summary>
    /// 学生绑定界面
    /// </summary>
    public class DeviceBindWindow : Form, ITorteNix
    {
        /// <summary>
        /// 当前班级
        /// </summary>
        private ClassListModel currentTeacherClass = null;
        /// <summary>
        /// 业务对象实例
        /// </summary>
        private ClassExamBus ceb = new ClassExamBus();
        /// <summary>
        /// 签到的学生列表 , 设备号为key，value是学号
        /// </summary>
        private Dictionary<int, string> signedStudentDict = new Dictionary<int, string>();
        /// <summary>
        /// 默认班级Id
        /// </summary>
        public string defaultClassId = "";

        /// <summary>
        /// 是否绑定
        /// </summary>
        private bool isBinded = false;

        /// <summary>
        /// Only stores the class id; Load and the supplement handler read it later, matching it as
        /// a string against ClassID and, in the supplement handler, parsing it with int.Parse.
        /// </summary>
        public DeviceBindWindow(string _defaultClassId)
        {
            InitializeComponent();
            this.defaultClassId = _defaultClassId;
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceBindWindow_Load(object sender, EventArgs e)
        {
            try
            {
                //加载班级学生
                BindTeacherClassStudent(defaultClassId);
                //默认状态为可用
                displayState = Enum_DisplayState.normal;
                //如果未连接基站则等待连接。
                showMessageInStatusBar("准备设备连接...");
                // The loop inside the loading callback polls every 100 ms until the main form's
                // connection state is no longer unknown, and it has no time limit.
                LoadingHandler.Show(this, (args) =>
                {
                    //连接提示
                    args.Caption = "正在检测设备连接是否正常...";
                    args.Change();
                    while (HomeForm.MainFormObject.TorteNixConnState == Enum_TorteNixConnState.unknown)
                    {
                        Thread.Sleep(100);
                    }
                });
                // Delegate BeginInvoke runs CheckConTimerFunc on a thread-pool thread, so its
                // endless one-second loop does not hold the UI thread; it stops only when
                // isNeedCheck is cleared in FormClosing.
                new Action(() =>
                {
                    CheckConTimerFunc();
                }).BeginInvoke(null, null);
            }
            catch (Exception ex)
            {
                // BindTeacherClassStudent catches its own errors, so this handler mainly sees
                // failures from the loading wait or from starting the poll.
                CommHelp.ShowError("答题硬件加载失败.");
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "Window_Load", ex);
            }
        }

        /// <summary>
        /// 是否需要检测连接状态
        /// </summary>
        private bool isNeedCheck = true;

        /// <summary>
        /// 窗体关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceBindWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Pairs are still pending only after a round has recorded sign-ins; a successful
                // binding empties the dictionary, so closing after it skips the question.
                if (signedStudentDict != null)
                {
                    if (signedStudentDict != null && signedStudentDict.Count > 0)
                    {
                        if (CommHelp.ShowQuestion("确定要关闭吗？还有学生没有绑定！") == System.Windows.Forms.DialogResult.Yes)
                        {
                            DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        }
                        else
                        {
                            // Answering No keeps the form open with polling and event hookups
                            // untouched.
                            e.Cancel = true;
                            return;
                        }
                    }
                }

                // Clearing the flag lets the polling loop leave after its current one-second
                // sleep, before the main form is told to drop the event hookup for this form.
                isNeedCheck = false;
                HomeForm.MainFormObject.RemoveTorteNixEventForActivedForm();
            }
            catch (Exception ex)
            {
                CommHelp.ShowError("操作失败.");
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "FormClosing", ex);
            }
        }

        /// <summary>
        /// 绑定事件处理成功事件
        /// </summary>
        public bindStudentSuccessEventdelegate BindStudentSuccessEvent;
        /// <summary>
        /// Takes no arguments; it is raised after a successful binding and after each confirmed
        /// unbinding in supplement mode.
        /// </summary>
        public delegate void bindStudentSuccessEventdelegate();

        /// <summary>
        /// 绑定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_binding_Click(object sender, EventArgs e)
        {
            try
            {
                // Set first, so SDKConn_SDKVoteEvt ignores key events that arrive while the pairs
                // are written and after; only a new sign or supplement round clears it.
                isBinded = true;
                //绑定设备
                int bindCount = 0;
                displayState = Enum_DisplayState.others;
                showMessageInStatusBar("");
                if (signedStudentDict.Count > 0)
                {
                    /*自增班级版本号*/
                    StudentsBus.clearBindInfoByClass(currentTeacherClass.ClassID);
                    new ClassExamBus().increaseClassVersionInLocal(currentTeacherClass.ClassID, SysInfo.ID);
                    // Counts down and takes a fresh ToList snapshot each pass, so removing the
                    // current key never disturbs an enumeration; with 3 entries i runs 2, 1, 0,
                    // and i is always the last index because one entry is removed per pass.
                    for (int i = signedStudentDict.Count - 1; i >= 0; i--)
                    {
                        var it = signedStudentDict.ToList()[i];

                        // The name comes from the list row found by exact student number; a number
                        // with no row is not written, but it is still removed and counted in
                        // bindCount.
                        if (listView_student.FindItemWithText(it.Value, false, 0, false) != null)
                        {
                            StudentsBus.BindStudent(it.Value, listView_student.FindItemWithText(it.Value, false, 0, false).SubItems[col_name.Index].Text, currentTeacherClass.ClassID, it.Key.ToString(), SysInfo.UserName);
                        }
                        signedStudentDict.Remove(it.Key);
                        bindCount++;
                    }
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    // Local writes happen before this commit to the server; the info box then
                    // reports every entry processed, including unmatched ones.
                    new ClassExamBus().commit2Server();
                    CommHelp.ShowInfo("成功绑定" + bindCount + "人");
                    if (BindStudentSuccessEvent != null)
                    {
                        BindStudentSuccessEvent();
                    }
                    Close();
                }
                else
                {
                    CommHelp.ShowInfo("没有发现需要绑定的设备.");
                }
            }
            catch (Exception ex)
            {
                CommHelp.ShowError("绑定失败.");
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "btn_binding_Click", ex);
            }
        }

        /// <summary>
        /// 签到模式
        /// </summary>
        Enum_DeviceBindWindow_CurrentMethod currentMethod;
        /// <summary>
        /// 启动签到
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_sign_Click(object sender, EventArgs e)
        {
            // A fresh round: the dictionary is emptied and binding stays disabled until the first
            // accepted sign-in.
            showMessageInStatusBar("签到中");
            try
            {
                currentMethod = Enum_DeviceBindWindow_CurrentMethod.bindStatus;
                isBinded = false;
                displayState = Enum_DisplayState.others;
                signedStudentDict.Clear();
                btn_binding.Enabled = false;
                showMessageInSignCount(0);
                if (HomeForm.MainFormObject.TorteNixConnState == Enum_TorteNixConnState.Connected)
                {
                    // With no device object, returns before the rows are reset, leaving the list
                    // as it was.
                    if (HomeForm.MainFormObject.Sin == null)
                    {
                        return;
                    }
                    // Mode and StartMode are both set before Start, exactly as the supplement
                    // round does.
                    HomeForm.MainFormObject.Sin.Mode = 1;
                    HomeForm.MainFormObject.Sin.StartMode = 1;
                    HomeForm.MainFormObject.Sin.Start();
                }
                else
                {
                    CommHelp.ShowInfo("正在连接");
                }

                // Every row goes back to "等待" and loses its embedded icon; icons are drawn again
                // by setSignStatusWithImage after the next accepted sign-in.
                foreach (ListViewItem item in listView_student.Items)
                {
                    item.SubItems[col_status.Index].Text = "等待";
                    Control cs = this.listView_student.GetEmbeddedControl(this.col_status.Index, item.Index);
                    if (cs != null)
                    {
                        this.listView_student.RemoveEmbeddedControl(cs);
                    }
                }
            }
            catch (Exception ex)
            {
                CommHelp.ShowError("签到失败.");
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "sign_Click", ex);
            }
        }

        private void btn_supplement_Click(object sender, EventArgs e)
        {
            showMessageInStatusBar("补签中");
            try
            {
                // Reloading the list also empties the dictionary and rebuilds row statuses from
                // the stored hid values, so rows with a stored binding show "已绑定".
                BindTeacherClassStudent(defaultClassId);
                displayState = Enum_DisplayState.others;
                currentMethod = Enum_DeviceBindWindow_CurrentMethod.supplementStatus;
                //获取班级已经绑定的学生
                List<StudentModel> studentList = StudentsBus.getBindStudentsOfClass(int.Parse(defaultClassId));

                isBinded = false;
                signedStudentDict.Clear();
                btn_binding.Enabled = false;
                if (HomeForm.MainFormObject.TorteNixConnState == Enum_TorteNixConnState.Connected)
                {
                    if (HomeForm.MainFormObject.Sin == null)
                    {
                        return;
                    }
                    HomeForm.MainFormObject.Sin.Mode = 1;
                    HomeForm.MainFormObject.Sin.StartMode = 1;
                    HomeForm.MainFormObject.Sin.Start();
                }
                else
                {
                    MessageBox.Show("正在连接");
                }

                foreach (ListViewItem item in listView_student.Items)
                {
                    // Rows already bound keep their status and get their icon redrawn; only the
                    // others are reset to wait for a sign-in.
                    if (item.SubItems[col_status.Index].Text != "已绑定")
                    {
                        item.SubItems[col_status.Index].Text = "等待";
                        Control cs = this.listView_student.GetEmbeddedControl(this.col_status.Index, item.Index);
                        if (cs != null)
                        {
                            this.listView_student.RemoveEmbeddedControl(cs);
                        }
                    }
                    else
                    {
                        listViewStudent_BindLoginImage(item.Index);
                    }
                }

                foreach (var studentItem in studentList)
                {

                    // Seeds the dictionary with stored pairs so a later binding, which clears the
                    // class's bindings first, writes them back with the new ones; a device number
                    // stored twice makes Add throw.
                    signedStudentDict.Add(Convert.ToInt32(studentItem.hid), studentItem.StudentID);

                }
                // Already-bound students count as signed, e.g. 12 stored bindings in a class of 40
                // shows 12/40 before any key is pressed.
                showMessageInSignCount(signedStudentDict.Count);

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 绑定班级学生
        /// </summary>
        /// <param name="classID"></param>
        private void BindTeacherClassStudent(string classID)
        {
            try
            {
                
                //获取到当前选择到班级
                List<ClassListModel> lstLocalClass = ceb.GetTeacherClassesFromLocal(SysInfo.ID);
                // On a missing class list or an unknown id the method logs and returns, leaving
                // currentTeacherClass and the rows as they were (on first load currentTeacherClass
                // stays null).
                if (lstLocalClass == null)
                {
                    SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "BindTracherClassStudent", "获取到的班级列表信息为空");
                    return;
                }
                // ClassID is compared with ordinary string equality, so the id must match exactly.
                currentTeacherClass = lstLocalClass.Find(item => item.ClassID == classID);
                if (currentTeacherClass == null)
                {
                    SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "BindTracherClassStudent", "获取到的当前班级为空");
                    return;
                }
                this.Text = "学生签到-" + currentTeacherClass.ClassName;
                //初始化
                signedStudentDict.Clear();
                btn_binding.Enabled = false;

                //绑定班级学生信息
                listView_student.Items.Clear();
                // Repainting is suspended while rows are added, and the sorter is removed so each
                // new row lands at the end and li.Index is its insertion position.
                listView_student.BeginUpdate();
                listView_student.ListViewItemSorter = null;
                listView_student.ClearSortColumnText();
                int count = 0;
                foreach (StudentModel item in currentTeacherClass.StudentCollection)
                {

                    ListViewItem li = new ListViewItem(item.StudentID.ToString());
                    PictureBox pictureBox = new PictureBox();
                    li.SubItems.Add(item.StudentName);
                    // An empty or null hid marks the student unbound; each other student adds one
                    // to the bound count shown in the status bar.
                    if (string.IsNullOrEmpty(item.hid))
                    {
                        li.SubItems.Add("未绑定");
                    }
                    else
                    {
                        li.SubItems.Add("已绑定");
                        count++;
                    }
                    listView_student.Items.Add(li);
                    // The icon is attached by row index right after the row is added, so it needs
                    // the unsorted order set up above.
                    listViewStudent_BindLoginImage(li.Index);
                }
                listView_student.EndUpdate();
                showMessageInSignCount(count);
            }
            catch (Exception ex)
            {
                CommHelp.ShowError("绑定失败.");
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "BindTracherClassStudent", ex);
            }
        }

        /// <summary>
        /// 绑定单元格图标
        /// </summary>
        /// <param name="idx"></param>
        private void listViewStudent_BindLoginImage(int idx)
        {
            // Replaces whatever control sits in the status cell of row idx with a new picture
            // chosen by the row's status text; removing first keeps one control per cell.
            try
            {
                Control cs = this.listView_student.GetEmbeddedControl(this.col_status.Index, idx);
                if (cs != null)
                {
                    this.listView_student.RemoveEmbeddedControl(cs);
                }
                PictureBox pictureBox = new PictureBox();
                if (listView_student.Items[idx].SubItems[col_status.Index].Text == "已绑定")
                {
                    pictureBox.Image = Properties.Resources.binded;
                }
                else
                {
                    pictureBox.Image = Properties.Resources.Unbinded;
                }
                pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;

                listView_student.AddEmbeddedControl(pictureBox, col_status.Index, idx);
            }
            catch (Exception ex)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "listViewStudent_BindLoginImage", ex);
                // Logs, then rethrows only the message as a new Exception, so callers such as
                // BindTeacherClassStudent reach their own error handling.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 点击重置签到
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_student_Click(object sender, EventArgs e)
        {
            try
            {
                // MultiSelect is off, so the first selected row is the clicked one; sub-item 0 is
                // the student number and 1 the name.
                if (listView_student.SelectedItems.Count > 0)
                {
                    string st_number = listView_student.SelectedItems[0].SubItems[0].Text;
                    string st_name = listView_student.SelectedItems[0].SubItems[1].Text;
                    string st_status = listView_student.SelectedItems[0].SubItems[col_status.Index].Text;

                    // In supplement mode a signed or bound row offers unbinding; the duplicate
                    // check below runs on its own, whatever the mode.
                    if (currentMethod == Enum_DeviceBindWindow_CurrentMethod.supplementStatus)
                    {
                        if (st_status == "签到" || st_status == "已绑定")
                        {
                            supplementStudent(st_number, st_name);
                        }
                    }
                    if (st_status == "重复签到")
                    {
                        if (MessageBox.Show("是否需要重置“" + st_name + "”的签到？", "提醒", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                        {
                            if (signedStudentDict.ContainsValue(st_number))
                            {
                                int hid = 0;
                                foreach (KeyValuePair<int, string> sinItem in signedStudentDict)
                                {
                                    if (sinItem.Value == st_number)
                                    {
                                        hid = sinItem.Key;
                                        break;
                                    }
                                }
                                if (hid != 0)
                                {
                                    signedStudentDict.Remove(hid);
                                }
                            }
                            // After a reset the row goes back to black and "等待", all icons are
                            // redrawn, the selection is cleared and the count is taken from the
                            // dictionary.
                            listView_student.SelectedItems[0].ForeColor = Color.Black;
                            listView_student.SelectedItems[0].SubItems[col_status.Index].Text = "等待";
                            setSignStatusWithImage();
                            listView_student.SelectedItems.Clear();
                            showMessageInSignCount(signedStudentDict.Count);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommHelp.ShowError("重置签到失败.");
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "listView_student_click", ex);
            }
        }

        /// <summary>
        /// On Yes, removes the stored binding and the matching dictionary entry; First throws when
        /// no entry holds the number, and the caller's catch then reports a reset failure.
        /// </summary>
        private void supplementStudent(string st_number, string st_name)
        {
            if (CommHelp.ShowQuestion(string.Format("确认解除 学号{0}（{1}）与已绑定答题器设备的绑定关系？", st_number, st_name)) == System.Windows.Forms.DialogResult.Yes)
            {
                StudentsBus.unbindStudent(st_number);
                signedStudentDict.Remove(signedStudentDict.First(x => x.Value == st_number).Key);

                //设置list中
                listView_student.SelectedItems[0].SubItems[col_status.Index].Text = "等待";
                setSignStatusWithImage();
                showMessageInSignCount(signedStudentDict.Count);
                if (BindStudentSuccessEvent != null)
                {
                    BindStudentSuccessEvent();
                }
            }
        }

        /// <summary>
        /// 当前展示数据状态
        /// </summary>
        private Enum_DisplayState displayState = Enum_DisplayState.normal;

        /// <summary>
        /// 签到回调
        /// </summary>
        /// <param name="data"></param>
        private void SDKConn_SDKVoteEvt(VoteData data)
        {
            try
            {
                // Events after a binding are dropped until a new round starts.
                if (isBinded)
                {
                    return;
                }
                if (!string.IsNullOrEmpty(data.Result))
                {
                    //当前为任务中，改变统计状态栏
                    displayState = Enum_DisplayState.others;

                    // Result is the number typed on the device, matched case-insensitively against
                    // the class's students; e.g. device 12 sending "1005" is accepted only if a
                    // student has that number.
                    StudentModel currentEventStudent = currentTeacherClass.StudentCollection.Find(x => x.StudentID.Equals(data.Result, StringComparison.OrdinalIgnoreCase));
                    if (currentEventStudent == null)
                    {
                        showMessageInStatusBar("设备:" + data.KeyId + ",学号输入错误", true);
                        return;
                    }

                    ListViewItem item = listView_student.FindItemWithText(data.Result, false, 0, false);
                    // A device already holding a student is refused. If device 12 already signed
                    // in "1005" and then sends "1006", only the red reuse message appears and
                    // nothing changes.
                    if (signedStudentDict.ContainsKey(Convert.ToInt32(data.KeyId))) //存在
                    {
                        showMessageInStatusBar("设备ID:" + data.KeyId + "重复使用", true);
                        return;
                    }
                    if (currentMethod == Enum_DeviceBindWindow_CurrentMethod.supplementStatus)
                    {
                        showMessageInStatusBar("补签中");
                    }
                    else
                    {
                        showMessageInStatusBar("签到中");
                    }
                    // Any status other than "等待" turns the row red as "重复签到" without touching the
                    // dictionary. If device 15 sends "1005" after device 12 did, the row goes red
                    // and the 12 to "1005" pair stays.
                    if (item.SubItems[col_status.Index].Text != "等待")
                    {
                        item.ForeColor = Color.Red;
                        item.SubItems[col_status.Index].Text = "重复签到";
                    }
                    else
                    {
                        item.ForeColor = Color.Black;
                        item.SubItems[col_status.Index].Text = "签到";

                        setSignStatusWithImage();
                        // The signed row is moved to the end, so signed students collect at the
                        // bottom in arrival order.
                        moveSignItemToBottom(item.Index);
                        if (signedStudentDict.ContainsKey(Convert.ToInt32(data.KeyId)))
                        {
                            signedStudentDict.Remove(Convert.ToInt32(data.KeyId));
                        }

                        // Drops any other device already recorded for this student, keeping one
                        // device per student number before the new pair is added.
                        if (signedStudentDict.ContainsValue(data.Result))
                        {
                            int key = 0;
                            foreach (KeyValuePair<int, string> sinItem in signedStudentDict)
                            {
                                if (sinItem.Value == data.Result)
                                {
                                    key = sinItem.Key;
                                    break;
                                }
                            }
                            if (key != 0)
                            {
                                signedStudentDict.Remove(key);
                            }
                        }
                        signedStudentDict.Add(Convert.ToInt32(data.KeyId), data.Result);
                        // The first accepted sign-in enables the binding button; the count shows
                        // the number of dictionary entries.
                        setBindButtonEnable();
                        showMessageInSignCount(signedStudentDict.Count);
                    }
                }
            }
            catch (Exception ex)
            {
                CommHelp.ShowError("签到异常，请联系管理员");
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "SDKConn_SDKVoteEvt", ex);
            }
        }

        /// <summary>
        /// 检测基站连接状态并改变状态栏信息
        /// </summary>
        private void CheckConTimerFunc()
        {
            // Runs on the background thread started by Load; the button is changed through
            // BeginInvoke and only once a window handle exists.
            while (isNeedCheck)
            {
                if (HomeForm.MainFormObject.TorteNixConnState == Enum_TorteNixConnState.Connected)
                {
                    // Once a round sets displayState to others, the connected message no longer
                    // overwrites round messages; a disconnect sets notConnected so the message
                    // returns after reconnecting.
                    if (displayState == Enum_DisplayState.normal || displayState == Enum_DisplayState.notConnected)
                    {
                        showMessageInStatusBar("基站 " + string.Join(",", HomeForm.MainFormObject.LstBaseConnectOK.ToArray()) + " 已连接");
                        //设置签到
                        if (IsHandleCreated)
                        {
                            btn_sign.BeginInvoke(new Action(() =>
                            {
                                btn_sign.Enabled = true;
                            }));
                        }
                    }
                }
                else if (HomeForm.MainFormObject.TorteNixConnState == Enum_TorteNixConnState.notConnected)
                {
                    displayState = Enum_DisplayState.notConnected;

                    showMessageInStatusBar("基站未连接");
                    //设置签到
                    if (IsHandleCreated)
                    {
                        btn_sign.BeginInvoke(new Action(() =>
                        {
                            btn_sign.Enabled = false;
                        }));
                    }
                }
                // An unknown state changes nothing in a pass; the one-second sleep also bounds how
                // long the loop runs after closing.
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// 改变状态栏信息
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="isRedColor"></param>
        private void showMessageInStatusBar(string msg, bool isRedColor = false)
        {
            // Text and colour are both set on the UI thread, as the polling loop calls this too.
            if (isRedColor)
            {
                // Queued calls run on the UI thread in call order, so the last message sent is the
                // one left showing.
                BeginInvoke(new Action(() =>
                {
                    StatusLabel_info.Text = msg;
                    StatusLabel_info.ForeColor = Color.Red;
                }));
            }
            else
            {
                BeginInvoke(new Action(() =>
                {
                    StatusLabel_info.Text = msg;
                    StatusLabel_info.ForeColor = Color.Black;
                }));
            }

        }
        /// <summary>
        /// 展示签到统计
        /// </summary>
        /// <param name="signedCount"></param>
        public void showMessageInSignCount(int signedCount)
        {
            try
            {
                // The total is the row count and the signed number comes from the caller, e.g. 3
                // and 40 give "签到统计:3/40".
                int studentCount = listView_student.Items.Count;
                StatusLabel_signCount.Text = string.Format("签到统计:{0}/{1}", signedCount, studentCount);
            }
            catch (Exception ex)
            {
                CommHelp.ShowError("状态栏统计失败.");
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "InsignCount", ex);
            }
        }

        /// <summary>
        /// 移动签到按钮到底部
        /// </summary>
        /// <param name="itemIndex"></param>
        private void moveSignItemToBottom(int itemIndex)
        {
            try
            {
                //移除签到按钮
                ListViewItem item = listView_student.Items[itemIndex];
                // The same item object is removed and added back, so it becomes the last row and
                // rows below it move up one index.
                listView_student.Items[itemIndex].Remove();
                listView_student.Items.Add(item);

            }
            catch (Exception ex)
            {
                throw new Exception("移除签到按钮：" + itemIndex + ex.Message);
            }
        }

        /// <summary>
        /// 设置绑定按钮状态
        /// </summary>
        private void setBindButtonEnable()
        {
            // Only enables; the button is disabled again when a round starts or the list is
            // reloaded.
            if (signedStudentDict.Count > 0)
            {
                btn_binding.Enabled = true;
            }
        }

        /// <summary>
        /// 改成签到状态
        /// </summary>
        private void setSignStatusWithImage()
        {
            try
            {
                //移除签到按钮
                for (int i = 0; i < listView_student.Items.Count; i++)
                {
                    Control cs = this.listView_student.GetEmbeddedControl(this.col_status.Index, i);
                    if (cs != null)
                    {
                        this.listView_student.RemoveEmbeddedControl(cs);
                    }
                    //设置图片
                    PictureBox pictureBox = new PictureBox();
                    if (listView_student.Items[i].SubItems[col_status.Index].Text.Equals("签到") || listView_student.Items[i].SubItems[col_status.Index].Text.Equals("重复签到") || listView_student.Items[i].SubItems[col_status.Index].Text.Equals("已绑定"))
                    {
                        pictureBox.Image = Properties.Resources.binded;
                    }
                    else
                    {
                        pictureBox.Image = Properties.Resources.Unbinded;
                    }
                    pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
                    listView_student.AddEmbeddedControl(pictureBox, col_status.Index, i);

                }
            }
            catch (Exception ex)
            {
                // Unlike listViewStudent_BindLoginImage, errors here are logged and not rethrown.
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "listViewStudent_BindLoginImage", ex);
            }
        }

        /// <summary>
        /// 签到
        /// </summary>
        /// <param name="BaseTag">基站编号</param>
        /// <param name="KeyID">设备号</param>
        /// <param name="ValueType">信息类型，2-签到</param>
        /// <param name="KeyValue">签到结果，这里用班级号</param>
        private void Sin_KeyStatus(string BaseTag, int KeyID, int ValueType, string KeyValue)
        {
            // Adapts the device callback to VoteData; KeyID becomes a string here and is turned
            // back into an int by Convert.ToInt32 in the handler, and KeyValue is matched against
            // student numbers.
            VoteData item = new VoteData();
            item.BaseTag = BaseTag;
            item.KeyId = KeyID.ToString();
            item.ValueType = ValueType;
            item.Result = KeyValue;
            item.Speed = 0;
            item.Time = CommHelp.GetTime();
            SDKConn_SDKVoteEvt(item);
        }

        public void CreateVote()
        {
            // Each call adds one more subscription, so CreateVote and RemoveVote must be paired or
            // every key event is handled more than once.
            HomeForm.MainFormObject.Sin.KeyStatus += Sin_KeyStatus;
        }

        public void RemoveVote()
        {
            HomeForm.MainFormObject.Sin.KeyStatus -= Sin_KeyStatus;
        }

        /// <summary>
        /// 窗体的句柄
        /// </summary>
        /// <returns></returns>
        public string IDNUM()
        {
            // Reading Handle creates the window handle if it does not exist yet; Activated sends
            // this string to the main form.
            return this.Handle.ToString();
        }

        public string GetFormName()
        {
            // Name is set to "DeviceBindWindow" in InitializeComponent.
            return this.Name;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer cleanup: the components container is disposed only on managed
            // disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Cells take embedded controls by column index and row index through GetEmbeddedControl,
        /// AddEmbeddedControl and RemoveEmbeddedControl, which the status icons rely on.
        /// </summary>
        private Comm.ListViewEx listView_student;

        private System.Windows.Forms.ColumnHeader col_id;
        private System.Windows.Forms.ColumnHeader col_name;
        /// <summary>
        /// Its Index is also the sub-item index of the status text; column order (number, name,
        /// status) matches the sub-items added per row.
        /// </summary>
        private System.Windows.Forms.ColumnHeader col_status;
        private System.Windows.Forms.ImageButton btn_sign;
        private System.Windows.Forms.ImageButton btn_binding;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel_info;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel_signCount;
        private System.Windows.Forms.ImageButton btn_supplement;
        /// <summary>
        /// Explicit interface members forward to the form's own modeless and modal display.
        /// </summary>
        void ITorteNix.Show()
        {
            this.Show();
        }


        System.Windows.Forms.DialogResult ITorteNix.ShowDialog()
        {
            return this.ShowDialog();
        }
        /// <summary>
        /// Designer layout and event wiring; the sign and binding buttons start disabled, the
        /// polling loop enables sign, the first accepted sign-in enables binding, and supplement is
        /// always enabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StatusLabel_info = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabel_signCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.btn_supplement = new System.Windows.Forms.ImageButton();
            this.btn_binding = new System.Windows.Forms.ImageButton();
            this.btn_sign = new System.Windows.Forms.ImageButton();
            this.listView_student = new Comm.ListViewEx();
            this.col_id = new System.Windows.Forms.ColumnHeader();
            this.col_name = new System.Windows.Forms.ColumnHeader();
            this.col_status = new System.Windows.Forms.ColumnHeader();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_supplement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_binding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_sign)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel_info,
            this.StatusLabel_signCount});
            this.statusStrip1.Location = new System.Drawing.Point(0, 480);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(385, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // StatusLabel_info
            // 
            this.StatusLabel_info.Image = global::TeacherTerminal.Properties.Resources.goog_bullet_info_d_o_24px_524592_easyicon_net;
            this.StatusLabel_info.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StatusLabel_info.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
            this.StatusLabel_info.Name = "StatusLabel_info";
            this.StatusLabel_info.Size = new System.Drawing.Size(175, 17);
            this.StatusLabel_info.Spring = true;
            // 
            // StatusLabel_signCount
            // 
            this.StatusLabel_signCount.Image = global::TeacherTerminal.Properties.Resources.user_15_694822888283px_1191636_easyicon_net;
            this.StatusLabel_signCount.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StatusLabel_signCount.Name = "StatusLabel_signCount";
            this.StatusLabel_signCount.Size = new System.Drawing.Size(185, 17);
            this.StatusLabel_signCount.Spring = true;
            // 
            // btn_supplement
            // 

            this.btn_supplement.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_supplement.DownImage = global::TeacherTerminal.Properties.Resources.btn_supplement_dropdown;
            this.btn_supplement.EnabledImage = global::TeacherTerminal.Properties.Resources.btn_supplement_disable;
            this.btn_supplement.HoverImage = global::TeacherTerminal.Properties.Resources.btn_supplement_hover;
            this.btn_supplement.Location = new System.Drawing.Point(12, 10);
            this.btn_supplement.Name = "btn_supplement";
            this.btn_supplement.NormalImage = global::TeacherTerminal.Properties.Resources.btn_supplement_normal;
            this.btn_supplement.Size = new System.Drawing.Size(92,36);
            this.btn_supplement.TabIndex = 5;
            this.btn_supplement.TabStop = false;

            this.btn_supplement.Click += new System.EventHandler(this.btn_supplement_Click);
            // 
            // btn_binding
            // 

            this.btn_binding.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_binding.DownImage = global::TeacherTerminal.Properties.Resources.binding_down;
            this.btn_binding.Enabled = false;
            this.btn_binding.EnabledImage = global::TeacherTerminal.Properties.Resources.binding_enabled;
            this.btn_binding.HoverImage = global::TeacherTerminal.Properties.Resources.binding_move;
            this.btn_binding.Location = new System.Drawing.Point(291, 9);
            this.btn_binding.Name = "btn_binding";
            this.btn_binding.NormalImage = global::TeacherTerminal.Properties.Resources.binding;
            this.btn_binding.Size = new System.Drawing.Size(84,36);
            this.btn_binding.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btn_binding.TabIndex = 2;
            this.btn_binding.TabStop = false;

            this.btn_binding.Click += new System.EventHandler(this.btn_binding_Click);
            // 
            // btn_sign
            // 

            this.btn_sign.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_sign.DownImage = global::TeacherTerminal.Properties.Resources.all_sign_dropdown;
            this.btn_sign.Enabled = false;
            this.btn_sign.EnabledImage = global::TeacherTerminal.Properties.Resources.all_sign_disable;
            this.btn_sign.HoverImage = global::TeacherTerminal.Properties.Resources.all_sign_hover;
            this.btn_sign.Location = new System.Drawing.Point(173,9);
            this.btn_sign.Name = "btn_sign";
            this.btn_sign.NormalImage = global::TeacherTerminal.Properties.Resources.all_sign_normal;
            this.btn_sign.Size = new System.Drawing.Size(112,36);
            this.btn_sign.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btn_sign.TabIndex = 1;
            this.btn_sign.TabStop = false;
            
            this.btn_sign.Click += new System.EventHandler(this.btn_sign_Click);
            // 
            // listView_student
            // 
            this.listView_student.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_id,
            this.col_name,
            this.col_status});
            this.listView_student.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.listView_student.FullRowSelect = true;
            this.listView_student.Location = new System.Drawing.Point(0, 56);
            this.listView_student.MultiSelect = false;
            this.listView_student.Name = "listView_student";
            this.listView_student.Size = new System.Drawing.Size(382, 421);
            this.listView_student.TabIndex = 0;
            this.listView_student.UseCompatibleStateImageBehavior = false;
            this.listView_student.View = System.Windows.Forms.View.Details;

            this.listView_student.Click += new System.EventHandler(this.listView_student_Click);
            // 
            // col_id
            // 
            this.col_id.Text = "学号";
            this.col_id.Width = 85;
            // 
            // col_name
            // 
            this.col_name.Text = "姓名";
            this.col_name.Width = 141;
            // 
            // col_status
            // 
            this.col_status.Text = "状态";
            this.col_status.Width = 81;
            // 
            // DeviceBindWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(385, 502);
            this.Controls.Add(this.btn_supplement);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btn_binding);
            this.Controls.Add(this.btn_sign);
            this.Controls.Add(this.listView_student);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceBindWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "学生签到";
            this.Activated += new System.EventHandler(this.DeviceBindWindow_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeviceBindWindow_FormClosing);
            this.Load += new System.EventHandler(this.DeviceBindWindow_Load);
            
            
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_supplement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_binding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_sign)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void DeviceBindWindow_Activated(object sender, EventArgs e)
        {
            // Each activation reports this form's handle string to the main form.
            HomeForm.MainFormObject.ActiveChanged(IDNUM());
        }


    }
}
