// Stand-in for the TorteNix keypad objects of the vendor's COM library (sign-in, choice vote and
// the teacher's remote), fed by BaseConnection's text lines instead of the radio base station.
// The base station runs one activity at a time: starting the sign-in stops the choice vote and
// the other way round.
using System;
using System.Collections.Generic;

namespace TorteNix
{
    public delegate void ISignInEvents_KeyStatusEventHandler(string BaseTag, int KeyID, int ValueType, string KeyValue);
    public delegate void IChoiceEvents_KeyStatusEventHandler(string BaseTag, int KeyID, string KeyValue, double KeyTime);
    public delegate void IChairRequestEvents_ChairControlEventHandler(string BaseTag, int KeyID, int ReqType, string ReqInfo);

    /// <summary>Sign-in (roll call): each press delivers what the student keyed, ValueType 2.</summary>
    public class SignIn
    {
        private readonly BaseConnection connection;
        internal bool Started;

        public int Mode { get; set; }
        public int StartMode { get; set; }
        public event ISignInEvents_KeyStatusEventHandler KeyStatus;

        public SignIn(BaseConnection connection) { this.connection = connection; connection.Sin = this; }

        public void Start() { connection.Cho?.Stop(); Started = true; }
        public void Stop() { Started = false; }
        internal void Press(string baseTag, int keyId, string value) { KeyStatus?.Invoke(baseTag, keyId, 2, value); }
    }

    /// <summary>Choice vote: a press is delivered when it has 1..OptionalN distinct letters among
    /// the first Options letters (A, B, ...), upper-cased and sorted ("dba" -> "ABD").
    /// With ModifyMode 0 only a keypad's first press after Start() is delivered.
    /// OptionsMode, LessEnabled and StartMode are stored only.</summary>
    public class Choice
    {
        private readonly BaseConnection connection;
        private readonly HashSet<int> answered = new HashSet<int>();
        internal bool Started;

        public int OptionsMode { get; set; }
        public int ModifyMode { get; set; }
        public int LessEnabled { get; set; }
        public short Options { get; set; }
        public short OptionalN { get; set; }
        public int StartMode { get; set; }
        public event IChoiceEvents_KeyStatusEventHandler KeyStatus;

        public Choice(BaseConnection connection) { this.connection = connection; connection.Cho = this; }

        /// <summary>Throws InvalidOperationException when Options is not 1..8 or OptionalN is
        /// not 1..Options.</summary>
        public void Start()
        {
            if (Options < 1 || Options > 8)
                throw new InvalidOperationException("选项个数应为1到8，现为" + Options);
            if (OptionalN < 1 || OptionalN > Options)
                throw new InvalidOperationException("可选个数应为1到" + Options + "，现为" + OptionalN);
            connection.Sin?.Stop();
            answered.Clear();
            Started = true;
        }

        public void Stop() { Started = false; }

        internal void Press(string baseTag, int keyId, string value, double seconds)
        {
            char[] letters = value.ToUpperInvariant().ToCharArray();
            if (letters.Length > OptionalN) return;
            Array.Sort(letters);
            for (int i = 0; i < letters.Length; i++)
            {
                if (letters[i] < 'A' || letters[i] >= 'A' + Options) return;
                if (i > 0 && letters[i] == letters[i - 1]) return;
            }
            if (ModifyMode == 0 && !answered.Add(keyId)) return;
            KeyStatus?.Invoke(baseTag, keyId, new string(letters), seconds);
        }
    }

    /// <summary>The teacher's remote: every `chair` line is delivered (no Start needed), ReqType 1,
    /// ReqInfo = the code as sent.</summary>
    public class ChairRequest
    {
        public event IChairRequestEvents_ChairControlEventHandler ChairControl;

        public ChairRequest(BaseConnection connection) { connection.Req = this; }
        internal void Press(string baseTag, int keyId, string code) { ChairControl?.Invoke(baseTag, keyId, 1, code); }
    }
}
