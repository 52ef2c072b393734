namespace Comm
{
    /// <summary>
    /// 记住密码所用的 DES 密钥与向量（各 8 字节）
    /// </summary>
    public static class DESConfig
    {
        public const string KEY = "Tt9#kq2L";
        public const string IV = "v7Rz!m4P";
    }
}
