namespace Model.Enum
{
    /// <summary>
    /// Values start at 1, so default(Enum_Scroll_Orientation) is 0 and matches neither member; set
    /// the field explicitly.
    /// </summary>
    public enum Enum_Scroll_Orientation
    {
        Vertical = 1,
        Horizontal = 2
    }

    /// <summary>
    /// 同步状态,0为未同步,1为已同步
    /// </summary>
    public enum Enum_upStatus
    {
        /// <summary>
        /// Numeric values mirror the stored 0/1 flag, so renumbering breaks reading of records
        /// already saved.
        /// </summary>
        UnSync = 0,
        Synced =1
    }

    /// <summary>
    /// 课件下载状态0:未下载，1:已下载
    /// </summary>
    public enum Enum_CourseWares_Stat
    {
        /// <summary>
        /// The 0/1 values are the persisted download flag; keep them fixed so existing records
        /// still map correctly.
        /// </summary>
        NotDownLoad=0,
        Downloaded=1
    }

    /// <summary>
    /// Starts at 1, so an unset value of 0 is neither objective nor subjective and must be handled
    /// separately.
    /// </summary>
    public enum Enum_ExerciseList_FenLei
    {
        /// <summary>
        /// 客观题
        /// </summary>
        Objective = 1,
        /// <summary>
        /// 主观题
        /// </summary>
        Subjectivity = 2
    }

    /// <summary>
    /// 题目类型枚举
    /// </summary>
    public enum Enum_QuestionType
    {
        /// <summary>
        /// 单选题
        /// </summary>
        单选题 = 1,
        /// <summary>
        /// 多选题
        /// </summary>
        多选题 = 2,
        /// <summary>
        /// 判断题
        /// </summary>
        判断题 = 3,
        /// <summary>
        /// 填空题
        /// </summary>
        填空题 = 4,
        /// <summary>
        /// 简答题
        /// </summary>
        简答或解答题 = 5,
        /// <summary>
        /// 证明题
        /// </summary>
        证明题 = 6,
        /// <summary>
        /// 实验探究题
        /// </summary>
        实验_探究题 = 7,
        /// <summary>
        /// 计算
        /// </summary>
        计算 = 8,
        /// <summary>
        /// 推断题
        /// </summary>
        推断题 = 9,
        /// <summary>
        /// 信息分析
        /// </summary>
        信息分析 = 10,
        /// <summary>
        /// 有机合成
        /// </summary>
        有机合成 = 11,
        /// <summary>
        /// 作图题
        /// </summary>
        作图题 = 12,
        /// <summary>
        /// 阅读理解
        /// </summary>
        阅读理解 = 13,
        /// <summary>
        /// 完形填空
        /// </summary>
        完形填空 = 14,
        /// <summary>
        /// 作文
        /// </summary>
        作文 = 15,
        /// <summary>
        /// 改错题
        /// </summary>
        改错题 = 16,
        /// <summary>
        /// 句子翻译
        /// </summary>
        句子翻译 = 17,
        /// <summary>
        /// 任务型阅读
        /// </summary>
        任务型阅读 = 18,
        /// <summary>
        /// 七选五_五选四
        /// </summary>
        七选五_五选四 = 19,
        /// <summary>
        /// 视频做题
        /// </summary>
        视频做题 = 20,
        /// <summary>
        /// 听力做题
        /// </summary>
        听力做题 = 21,
        /// <summary>
        /// 不定项选择
        /// </summary>
        不定项选择 = 22,
        /// <summary>
        /// 应用题
        /// </summary>
        应用题 = 23,
        /// <summary>
        /// 短文填空题
        /// </summary>
        短文填空题 = 24,
        /// <summary>
        /// 句子填空题
        /// </summary>
        句子填空题 = 25,
        /// <summary>
        /// 词语填空题
        /// </summary>
        词语填空题 = 26,
        /// <summary>
        /// 补全短文
        /// </summary>
        补全短文 = 27,
        /// <summary>
        /// 初中、高中 单选题(不定项)
        /// </summary>
        单选题_二级 = 28,
        /// <summary>
        /// 初中、高中 多选题(不定项)
        /// </summary>
        多选题_二级 = 29,
        /// <summary>
        /// 综合题
        /// </summary>
        综合题 = 30

    }

    /// <summary>
    /// 用以区分任务的类型
    /// </summary>
    public enum Enum_TaskType
    {
        /// <summary>
        /// 预习
        /// </summary>
        预习 = 1,
        /// <summary>
        /// 复习
        /// </summary>
        复习 = 2,
        /// <summary>
        /// 授课
        /// </summary>
        授课 = 3,
        /// <summary>
        /// 习题课
        /// </summary>
        习题课 = 4,
        /// <summary>
        /// 线上交互
        /// </summary>
        线上交互 = 5,
        /// <summary>
        /// 竞技任务
        /// </summary>
        竞技任务 = 6
    }

    /// <summary>
    /// 基站连接状态；各窗口用的中英文名指同一状态
    /// </summary>
    public enum Enum_TorteNixConnState
    {
        unknown = 0,
        检测中 = 0,
        Connected = 1,
        已连接 = 1,
        Ready = 1,
        notConnected = 2,
        未连接 = 2
    }

    /// <summary>
    /// 绑定窗口状态栏显示的状态
    /// </summary>
    public enum Enum_DisplayState
    {
        normal,
        others,
        notConnected
    }

    /// <summary>
    /// 绑定窗口当前的操作：全部签到或补签
    /// </summary>
    public enum Enum_DeviceBindWindow_CurrentMethod
    {
        bindStatus,
        supplementStatus
    }
}
