/*
 * Shows a scrollable, wrapping set of ARControl tiles in a flow panel, each tile built from a name
 * and a result string. Tiles added through AddAR are also kept in a dictionary by id. That
 * dictionary lets a later AddAR with the same id replace its tile, and it backs ARCount and
 * ClearARs. The Font and BackColor setters push their values down to the panel and the tiles.
 * ShowResult switches every tile in the panel to draw its result.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace TeacherTerminal.Comm.ARLib
{
    /// <summary>
    /// »Ћ¬Тї–√т
    /// </summary>
    public class ARContainer : UserControl
    {
        /// <summary>
        /// Counts only the tiles recorded in ARControls, which are those added by AddAR. Tiles
        /// placed by AddARs sit in the panel without a dictionary entry and are not counted.
        /// </summary>
        public int ARCount
        {
            get
            {
                return this.ARControls.Count;
            }
        }
        /// <summary>
        /// Holds the last tile built by AddARs; each pass of that loop overwrites it.
        /// </summary>
        ARControl ARControl;
        private System.ComponentModel.IContainer components;
        private ScrollFlowLayoutPanel flPanel;
        /// <summary>
        /// Maps caller ids to tiles. AddAR removes an existing entry before adding, so each id maps
        /// to at most one tile.
        /// </summary>
        private Dictionary<string, ARControl> ARControls = new Dictionary<string, ARControl>();

        /// <summary>
        /// Sample result strings that RestAR picks from when it builds test students.
        /// </summary>
        List<string> testResults = new List<string>() { "ABCDEF", "ABC", "D", "BC" };
        /// <summary>
        /// ќпkg£ͱ 
        /// </summary>
        public ARContainer()
        {
            base.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            InitializeComponent();

            // Double buffering with user painting keeps tile redraws from flickering, and
            // ResizeRedraw repaints the whole control whenever it is resized.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.DoubleBuffer | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Ћ¬»ЄЅи
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="result"></param>
        /// <param name="isShowResult"></param>
        public void AddAR(string id, string name, string result, bool isShowResult = false)
        {
            ARControl arc;
            // An existing tile for the same id is taken out of the panel and the dictionary and
            // released before the new tile is made. Calling twice with id "s1" therefore leaves
            // one tile, the newer one, at the end of the panel.
            if (this.ARControls.TryGetValue(id, out arc))
            {
                this.flPanel.Controls.Remove(arc);
                this.ARControls.Remove(id);
                arc.StudentDispose();
            }
            arc = new ARControl(name, result, isShowResult);
            this.flPanel.Controls.Add(arc);
            this.ARControls.Add(id, arc);
        }

        /// <summary>
        /// Ћ¬»ЄЅи
        /// </summary>
        /// <param name="students"></param>
        private void AddARs(List<Student> students)
        {
            // A null or empty list adds nothing.
            if (students == null || students.Count == 0)
            {
                return;
            }
            // All tiles are built first and then added to the panel in list order.
            List<ARControl> controls = new List<ARControl>();
            foreach (var item in students)
            {
                ARControl = new ARControl(item.Name, item.Result, true);
                controls.Add(ARControl);
            }
            foreach (var item in controls)
            {
                this.flPanel.Controls.Add(item);
            }
        }

        /// <summary>
        /// Ћ¬»ЄЅи
        /// </summary>
        /// <param name="students"></param>
        private void RestAR(List<Student> students = null)
        {
            // Twenty students with generated names and results from testResults are always added
            // first. Any students passed in are appended after them.
            List<Student> test = new List<Student>();
            for (int i = 0; i < 20; i++)
            {
                Student student = new Student() { Name = "王小明" + new System.Random().Next(100), Result = testResults[new System.Random().Next(3)] };
                test.Add(student);
            }
            AddARs(test);
            if (students == null || students.Count == 0)
            {
                return;
            }
            AddARs(students);
        }

        /// <summary>
        /// £™јы
        /// </summary>
        public void ClearARs()
        {
            // The dictionary and the panel are both cleared, so ARCount returns to zero. The
            // removed tiles are disposed, so no paint reaches a tile without a parent.
            foreach (ARControl arc in ARControls.Values)
            {
                arc.StudentDispose();
            }
            ARControls.Clear();
            this.flPanel.Controls.Clear();
            this.flPanel.Refresh();
        }

        /// <summary>
        /// ’”ам
        /// </summary>
        public void ShowResult()
        {
            // Every child of the panel is cast to ARControl and told to draw its result, including
            // tiles that AddARs placed without a dictionary entry.
            foreach (Control item in this.flPanel.Controls)
            {
                (item as ARControl).SetDrawResult(true);
            }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                // Transparent is not passed on. It becomes the parent's colour when there is a
                // parent with a solid colour, otherwise white, so setting Transparent inside a
                // Gainsboro parent gives Gainsboro.
                if (value == System.Drawing.Color.Transparent)
                {
                    if (this.Parent != null && Parent.BackColor != Color.Transparent)
                    {
                        base.BackColor = this.Parent.BackColor;
                    }
                    else
                    {
                        base.BackColor = Color.White;
                    }
                }
                else
                {
                    base.BackColor = value;
                }
                // The flow panel fills the control, so it takes the same colour to keep the
                // background uniform.
                this.flPanel.BackColor = base.BackColor;
            }
        }

        /// <summary>
        /// The new font is handed to each tile through StudentFont, so tiles already shown follow
        /// the container's font.
        /// </summary>
        public override Font Font { get => base.Font; set { base.Font = value; foreach (Control item in this.flPanel.Controls) { (item as ARControl).StudentFont = value; } } }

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
            this.flPanel = new ScrollFlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flPanel
            // 
            this.flPanel.AutoScroll = true;
            this.flPanel.BackColor = System.Drawing.Color.Gainsboro;
            this.flPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flPanel.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.flPanel.Location = new System.Drawing.Point(0, 0);
            this.flPanel.Name = "flPanel";
            this.flPanel.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.flPanel.Size = new System.Drawing.Size(175, 75);
            this.flPanel.TabIndex = 0;
            // 
            // ARContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.flPanel);
            this.Name = "ARContainer";
            this.Size = new System.Drawing.Size(175, 75);
            this.ResumeLayout(false);
        }
    }
}
