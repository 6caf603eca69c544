using System;
using System.Configuration;
using System.Linq;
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

        //AES 加密，密钥为 web.config 的 CookieKey，每次随机 IV，结果为 IV 与密文的 Base64
        public static string Encrypt(string text)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["CookieKey"]);
                byte[] data = Encoding.UTF8.GetBytes(text);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
                return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
            }
        }
    }
}
