using System.Web;

namespace ChangeHope
{
    public class ChangeHope_fc
    {
        //取整数，不是数字时为 0
        public static int Checknumber(string str)
        {
            int number;
            return int.TryParse(str, out number) ? number : 0;
        }

        //弹出提示，不结束输出
        public static void Show_Msg(string msg)
        {
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">alert(" + HttpUtility.JavaScriptStringEncode(msg, true) + ");</script>");
        }

        //弹出提示后转到 url
        public static void Show_Msg(string msg, string url)
        {
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">alert(" + HttpUtility.JavaScriptStringEncode(msg, true) + ");location.href=" + HttpUtility.JavaScriptStringEncode(url, true) + ";</script>");
        }
    }
}
