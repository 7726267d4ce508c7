using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using CalmeVan.Delegates;

namespace CalmeVan.Users
{
    /// <summary>
    /// One user slot of a device: name, password and security level (device option 1:
    /// [1, 18, user number, name(8), password(8), level]).
    /// </summary>
    public class DalvitraUser
    {
        protected int _userNum;
        private string _name = "";
        private string _pw = "";
        private CalmeVanConstants.SECURITYSTATUS _securityLevel = CalmeVanConstants.SECURITYSTATUS.FULL;
        private bool _fromDevice;

        public event delegateUserUIEvent UserChange;
        public event delegateUserUIEvent UserNameChange;
        public event delegateUserUIEvent UserPWChange;
        public event delegateUserUIEvent SecurityLevelChange;
        public event deviceUpdate updateDevice;

        public DalvitraUser()
        {
        }

        public DalvitraUser(int userNum, string name, string pw, CalmeVanConstants.SECURITYSTATUS level)
        {
            _userNum = userNum;
            _name = name;
            _pw = pw;
            _securityLevel = level;
        }

        public int UserNumber
        {
            get { return _userNum; }
        }

        public string name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value ?? "";
                    changed(UserNameChange);
                }
            }
        }

        public string pw
        {
            get { return _pw; }
            set
            {
                if (_pw != value)
                {
                    _pw = value ?? "";
                    changed(UserPWChange);
                }
            }
        }

        public CalmeVanConstants.SECURITYSTATUS securityLevel
        {
            get { return _securityLevel; }
            set
            {
                if (_securityLevel != value)
                {
                    _securityLevel = value;
                    changed(SecurityLevelChange);
                }
            }
        }

        private void changed(delegateUserUIEvent evt)
        {
            if (!_fromDevice && updateDevice != null)
                updateDevice(getOption());
            evt?.Invoke(_userNum);
            UserChange?.Invoke(_userNum);
        }

        private static void putString(byte[] opt, int offset, string s)
        {
            for (int i = 0; i < 8 && i < s.Length; i++)
                opt[offset + i] = (byte)s[i];
        }

        private static string getString(byte[] opt, int offset)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = offset; i < offset + 8 && i < opt.Length && opt[i] != 0; i++)
                sb.Append((char)opt[i]);
            return sb.ToString();
        }

        internal byte[] getOption()
        {
            byte[] opt = new byte[20];
            opt[0] = CalmeVanConstants.OPT_USER;
            opt[1] = 18;
            opt[2] = (byte)_userNum;
            putString(opt, 3, _name);
            putString(opt, 11, _pw);
            opt[19] = (byte)_securityLevel;
            return opt;
        }

        /// <summary>
        /// Takes the user's settings from the device's option 1 without sending them back.
        /// </summary>
        public void processOption(byte[] option)
        {
            if (option.Length < 20 || option[0] != CalmeVanConstants.OPT_USER)
                return;
            _fromDevice = true;
            try
            {
                name = getString(option, 3);
                pw = getString(option, 11);
                securityLevel = (CalmeVanConstants.SECURITYSTATUS)option[19];
            }
            finally
            {
                _fromDevice = false;
            }
        }

        internal virtual void SaveConfigToXml(XmlTextWriter xmlOut)
        {
            xmlOut.WriteAttributeString("Name", _name);
            xmlOut.WriteAttributeString("PW", _pw);
            xmlOut.WriteAttributeString("Level", ((int)_securityLevel).ToString());
        }

        internal virtual void LoadConfigFromXml(XmlTextReader xmlIn)
        {
            if (xmlIn.NodeType != XmlNodeType.Element)
                return;
            string val;
            if ((val = xmlIn.GetAttribute("Name")) != null) name = val;
            if ((val = xmlIn.GetAttribute("PW")) != null) pw = val;
            if ((val = xmlIn.GetAttribute("Level")) != null) securityLevel = (CalmeVanConstants.SECURITYSTATUS)int.Parse(val);
        }

        private static SymmetricAlgorithm makeCipher(string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, Encoding.ASCII.GetBytes(saltValue), hashAlgorithm, passwordIterations);
            RijndaelManaged cipher = new RijndaelManaged();
            cipher.Mode = CipherMode.CBC;
            cipher.Key = password.GetBytes(keySize / 8);
            cipher.IV = Encoding.ASCII.GetBytes(initVector);
            return cipher;
        }

        /// <summary>
        /// AES (Rijndael, CBC) with a key derived from passPhrase and saltValue; the result is Base64.
        /// </summary>
        public static string Encrypt(string plainText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            using (SymmetricAlgorithm cipher = makeCipher(passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize))
            using (ICryptoTransform enc = cipher.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(enc.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string Decrypt(string cipherText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            using (SymmetricAlgorithm cipher = makeCipher(passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize))
            using (ICryptoTransform dec = cipher.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }

    /// <summary>
    /// The device's administrator (user number 255), always with full access.
    /// </summary>
    public class AdminUser : DalvitraUser
    {
        public const int ADMIN_USER_NUMBER = 255;

        public AdminUser() : this("")
        {
        }

        public AdminUser(string pw) : base(ADMIN_USER_NUMBER, "", pw, CalmeVanConstants.SECURITYSTATUS.FULL)
        {
        }
    }

    /// <summary>
    /// The user a device grants without a log in (user number 254).
    /// </summary>
    public class DefaultUser : DalvitraUser
    {
        public const int DEFAULT_USER_NUMBER = 254;

        public DefaultUser() : this(CalmeVanConstants.SECURITYSTATUS.FULL)
        {
        }

        public DefaultUser(CalmeVanConstants.SECURITYSTATUS level) : base(DEFAULT_USER_NUMBER, "", "", level)
        {
        }
    }
}
