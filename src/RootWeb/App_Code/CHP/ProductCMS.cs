using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace CHP.ProductPages
{
    public class ProductCMS
    {
        //会员 Cookie 名
        public static string GetCookieName()
        {
            return "YX_VipUser";
        }

        //AES 加密，密钥为 web.config 的 CookieKey，结果为 Base64
        public static string Encrypt(string text)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["CookieKey"]);
                aes.IV = new byte[16];
                byte[] data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
