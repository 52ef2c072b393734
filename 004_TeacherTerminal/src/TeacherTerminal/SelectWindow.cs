/*
 * Lets the user pick one exercise from a list filtered by a difficulty band. The caller passes the
 * exercise list, the exam and a level name, and the Load handler fills a three-column list view
 * with the matching exercises. Rows for exercises that already have results in the exam are tinted
 * red. A click stores that row's id in the public exerciseID field and closes the form. The caller
 * reads exerciseID afterwards, and it remains empty if the form is closed without a click.
 */
namespace TeacherTerminal
{
    using Business;
    using TeacherTerminal.Comm;
    using Model;
    using Model.Enum;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using CommHelp = global::Comm.CommHelp;

    public class SelectWindow : BaseForm
    {
        #region 字段
        /// <summary>
        /// 容器
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// List：显示题列表
        /// </summary>
        private ListView listView;
        /// <summary>
        /// 控件头：题号
        /// </summary>
        private ColumnHeader ID;
        /// <summary>
        /// 控件头：标题
        /// </summary>
        private ColumnHeader ExerciseTitle;
        /// <summary>
        /// 控件头：类型
        /// </summary>
        private ColumnHeader ExerciseType;

        /// <summary>
        /// 选择的题目ID
        /// </summary>
        public string exerciseID = string.Empty;

        /// <summary>
        /// 题目列表
        /// </summary>
        private List<ExerciseListModel> exerciseList;

        /// <summary>
        /// 难易度
        /// </summary>
        private string level;

        /// <summary>
        /// 试卷
        /// </summary>
        private ExamModel exam;
        #endregion

        #region 构造
        /// <summary>
        /// Leaves exerciseList, exam and level unset, although the Load handler reads all three;
        /// the three-argument constructor is the one that supplies them.
        /// </summary>
        public SelectWindow()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 带参构造
        /// </summary>
        /// <param name="exerciseList">题目列表</param>
        /// <param name="exam">试卷实体</param>
        /// <param name="level">难易度</param>
        public SelectWindow(List<ExerciseListModel> exerciseList, ExamModel exam, string level)
        {

            this.exerciseList = exerciseList;//题目列表
            this.exam = exam;
            this.level = level;//难易度
            InitializeComponent();
        }
        #endregion

        private void SelectWindow_Load(object sender, EventArgs e)
        {
            // The level name is also used as the window caption.
            this.Text = this.level;

            // Each inner list is a pair of exercise id and result count, e.g. an exam entry with
            // id 12 and three results gives [12, 3], and a null result list counts as 0.
            List<List<int>> resultList = new List<List<int>>();
            #region 作答列表
            //作答列表
            if (exam.data != null)
            {
                foreach (var collection in exam.data)
                {
                    List<int> list = new List<int>();
                    list.Add(Convert.ToInt32(collection.id));
                    if (collection.result == null)
                    {
                        list.Add(0);
                    }
                    else
                    {
                        list.Add(collection.result.Count);
                    }

                    resultList.Add(list);
                }
            }
            #endregion

            #region 添加列表元素
            // Maps the level name to difficulty values: "基本概念" takes level 1, "知识应用" levels 2 and
            // 3, and "能力拓展" levels 4 and 5.
            List<ExerciseListModel> levelExercises = null;
            //基本概念
            if (level == "基本概念")
            {
                levelExercises = exerciseList.Where(x => x.difficulty_level == 1).ToList();
            }

            //知识应用
            if (level == "知识应用")
            {
                levelExercises = exerciseList.Where(x => x.difficulty_level == 2 || x.difficulty_level == 3).ToList();
            }

            //能力拓展
            if (level == "能力拓展")
            {
                levelExercises = exerciseList.Where(x => x.difficulty_level == 4 || x.difficulty_level == 5).ToList();
            }
            // Any other level name returns here, leaving the list view empty.
            if (levelExercises == null)
            {
                return;
            }


            foreach (var ex in levelExercises)
            {

                string questionType = CommHelp.ParseEnumName<Enum_QuestionType>(ex.question_type.ToString()).ToString();
                ListViewItem item = new ListViewItem(ex.id.ToString());
                //把html标签去掉   
                String title = String.Empty;
                // Tags are stripped before measuring, and titles over 10 characters are cut to 10
                // plus an ellipsis.
                if (CommHelp.StripHtmlTag(ex.subject).Length > 10)
                {
                    title = CommHelp.StripHtmlTag(ex.subject).Substring(0, 10) + "...";
                }
                else
                {
                    title = CommHelp.StripHtmlTag(ex.subject);
                }
                item.SubItems.Add(title);
                item.SubItems.Add(questionType);
                // Every pair is scanned, and a row is tinted only when its id matches an exam
                // entry with at least one result, so exercises already answered stand out.
                foreach (var result in resultList)
                {
                    if (result[0] == Convert.ToInt32(ex.id))
                    {
                        if (result[1] > 0)
                        {
                            item.BackColor = Color.FromArgb(0xFC, 0x8E, 0x8E);
                        }

                    }
                }

                this.listView.Items.Add(item);
            }
            #endregion
        }

        /// <summary>
        /// 选中转修改试卷当前题目id
        /// </summary>
        private void listView_Click(object sender, EventArgs e)
        {
            // The id comes from the column at the ID header's index, which is the first column and
            // holds the item's own text.
            this.exerciseID = this.listView.FocusedItem.SubItems[ID.Index].Text;
            // The dialog closes immediately, leaving exerciseID set for the caller to read.
            this.Close();//关闭窗体   
        }

        #region 自动生成代码（卸载、设置）
        /// <summary>
        /// 卸载资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.listView = new ListView();
            this.ID = new ColumnHeader();
            this.ExerciseTitle = new ColumnHeader();
            this.ExerciseType = new ColumnHeader();
            base.SuspendLayout();
            this.listView.Columns.AddRange(new ColumnHeader[] { this.ID, this.ExerciseTitle, this.ExerciseType });
            this.listView.Dock = DockStyle.Fill;
            this.listView.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.listView.FullRowSelect = true;
            this.listView.Location = new Point(0, 0);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new Size(400, 394);
            this.listView.TabIndex = 4;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = View.Details;
            this.listView.Click += new EventHandler(this.listView_Click);
            this.ID.Text = "题目编号";
            this.ID.Width = 80;
            this.ExerciseTitle.Text = "标题";
            this.ExerciseTitle.Width = 199;
            this.ExerciseType.Text = "类型";
            this.ExerciseType.Width = 111;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(400, 394);
            base.Controls.Add(this.listView);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "SelectWindow";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "SelectWindow";
            base.Load += new EventHandler(this.SelectWindow_Load);
            base.ResumeLayout(false);

        }
        #endregion
    }
}
