/*
 * Derives a key string from hardware identifiers read through WMI (System.Management). DeriveKey
 * calls GetHardwareSignature, which joins the disk value from GetDiskId with the processor value
 * from GetCpuId and keeps the first 24 characters. Each of those characters is then shifted by its
 * own code modulo 9 and mapped back into the digit or letter ranges. The three static arrays are
 * shared by every call and are overwritten each time DeriveKey runs.
 */
using System;
using System.Management;
namespace HardwareIdentity
{
    class HardwareIdGenerator
    {
        /// <summary>
        /// Holds code % 9 for codes 1 to 126, refilled by InitModTable on every derivation.
        /// </summary>
        static int[] modTable = new int[127];
        static int[] codes = new int[25];
        static char[] chars = new char[25];
        static void InitModTable()
        {
            for (int i = 1; i < modTable.Length; i++)
            {
                modTable[i] = i % 9;
            }
        }
        /// <summary>
        /// 1.密码生成方法。
        /// 密码源数据是机器码码和硬盘信息码，将这些信息做运算返回字符串。
        /// </summary>
        public static string DeriveKey()
        {
            string signature = GetHardwareSignature();
            InitModTable();
            // Slots 1 to 24 receive signature characters 0 to 23, so the whole 24-character
            // signature is used.
            for (int i = 1; i < chars.Length; i++)
            {
                chars[i] = Convert.ToChar(signature.Substring(i - 1, 1));
            }
            for (int i = 1; i < codes.Length; i++)
            {
                // Each code is raised by its remainder mod 9, e.g. '7' (55) becomes 56 and 'A'
                // (65) becomes 67.
                codes[i] = modTable[Convert.ToInt32(chars[i])] + Convert.ToInt32(chars[i]);
            }
            //算出C值后根据ASCII值查出相对应的字符        
            string key = "";               //这里是最终生算的出注册码
            for (int i = 1; i < codes.Length; i++)
            {
                if (codes[i] >= 48 && codes[i] <= 57)
                {
                    key += Convert.ToChar(codes[i]) + "";
                }
                else if (codes[i] >= 65 && codes[i] <= 90)
                {
                    key += Convert.ToChar(codes[i]) + "";
                }
                else if (codes[i] >= 97 && codes[i] <= 122)
                {
                    key += Convert.ToChar(codes[i]) + "";
                }
                else
                {
                    // Codes that fall outside digits and letters are pulled back: by 10 above 122,
                    // e.g. 'z' (122) + 5 = 127 gives 117 'u', otherwise by 9, e.g. '9' (57) + 3 =
                    // 60 gives 51 '3'.
                    if (codes[i] > 122)
                        key += Convert.ToChar(codes[i] - 10) + "";
                    else
                        key += Convert.ToChar(codes[i] - 9) + "";
                }
            }
            return key;
        }
        /// <summary>
        /// 2.取硬盘号和机器码合起来的前24位。
        /// </summary>
        public static string GetHardwareSignature()
        {
            //机器码,获取CPU的序列号和硬盘的ID
            string machineCode = GetDiskId() + GetCpuId();
            //取出机器码的前24位
            string signature = machineCode.Substring(0, 24);
            // The joined disk and CPU string must hold at least 24 characters, otherwise Substring
            // throws ArgumentOutOfRangeException before this return.
            return signature;
        }

        /// <summary>
        /// 取硬盘序列号
        /// </summary>
        static string GetDiskId()
        {
            string diskId = null;
            //获取硬盘ID
            ManagementClass managementClass = new ManagementClass(StringTables.StringLookup.kePZsLRkOn(0));
            ManagementObjectCollection instances = managementClass.GetInstances();
            // Only the first instance returned is read; with no instances the method returns null.
            foreach (ManagementObject instance in instances)
            {
                diskId = instance.Properties[StringTables.StringLookup.kePZsLRkOn(34)].Value.ToString();
                break;
            }
            return diskId;
        }
        /// <summary>
        /// 机器码，取cup的ID
        /// </summary>
        static string GetCpuId()
        {
            ManagementClass managementClass = new ManagementClass(StringTables.StringLookup.kePZsLRkOn(60));
            ManagementObject managementObject = new ManagementObject(StringTables.StringLookup.kePZsLRkOn(130));
            // Get binds the object to the WMI instance named by the path before its property is
            // read.
            managementObject.Get();
            return managementObject.GetPropertyValue(StringTables.StringLookup.kePZsLRkOn(196)).ToString();
        }
    }
}
