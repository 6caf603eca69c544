using System;
using System.IO;
using System.Web;
using System.Web.UI.WebControls;

namespace ChangeHope
{
    /// <summary>
    /// 上传图片：类型与大小合格时以新文件名保存到 _dirUrl，_NewFileName 为 _weburl 加新文件名
    /// </summary>
    public class UploadFilePic
    {
        public string _dirUrl = "";
        public string _weburl = "";
        public string _PicType = "";
        public int FileLength;   //KB
        public string _NewFileName = "";

        public void UploadPic(FileUpload file)
        {
            string ext = Path.GetExtension(file.FileName).TrimStart('.').ToLower();
            if (Array.IndexOf(_PicType.ToLower().Split('|'), ext) < 0)
            {
                ChangeHope_fc.Show_Msg("只能上传 " + _PicType + " 格式的图片");
                return;
            }
            if (file.PostedFile.ContentLength > FileLength * 1024)
            {
                ChangeHope_fc.Show_Msg("图片不能超过 " + FileLength + "KB");
                return;
            }
            string dir = HttpContext.Current.Server.MapPath("~/" + _dirUrl.Replace('\\', '/').Trim('/'));
            Directory.CreateDirectory(dir);
            string name = DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N").Substring(0, 8) + "." + ext;
            file.SaveAs(Path.Combine(dir, name));
            _NewFileName = _weburl + name;
        }
    }
}
