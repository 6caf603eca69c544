using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The running site, used as a browser uses it: pages are read with their HTML entities decoded,
// and a form is posted back with the page's own hidden fields and the fields given.
public static class Site
{
    public static readonly HttpClient Http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false })
    {
        BaseAddress = new Uri("http://127.0.0.1:8080/Admin/"),
    };

    public static string Get(string url) => Text(Http.GetAsync(url).Result);

    public static string Text(HttpResponseMessage answer) => WebUtility.HtmlDecode(answer.Content.ReadAsStringAsync().Result);

    // a field's value is a string, or (file name, bytes) for a file
    public static HttpResponseMessage Post(string url, params (string Name, object Value)[] fields)
    {
        var form = new MultipartFormDataContent();
        foreach (Match hidden in Regex.Matches(Get(url), "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
        {
            if (!fields.Any(f => f.Name == hidden.Groups[1].Value)) form.Add(new StringContent(hidden.Groups[2].Value), hidden.Groups[1].Value);
        }
        foreach (var (name, value) in fields)
        {
            if (value is ValueTuple<string, byte[]> file) form.Add(new ByteArrayContent(file.Item2), name, file.Item1);
            else form.Add(new StringContent((string)value), name);
        }
        return Http.PostAsync(url, form).Result;
    }

    // the texts of the cells of the table row that holds marker
    public static string[] Cells(string html, string marker)
    {
        int at = html.IndexOf(marker);
        Assert.True(at >= 0, marker + " is not on the page");
        int start = html.LastIndexOf("<tr", at);
        string row = html.Substring(start, html.IndexOf("</tr>", at) - start);
        return Regex.Matches(row, "<td>(.*?)</td>", RegexOptions.Singleline).Select(m => m.Groups[1].Value).ToArray();
    }

    // the page at url shows one text and not the other
    public static void Shows(string url, string shown, string hidden)
    {
        string page = Get(url);
        Assert.Contains(shown, page);
        Assert.DoesNotContain(hidden, page);
    }

    public static int[] Ids(string html) =>
        Regex.Matches(html, "name=\"YX_CH\" value='(\\d+)'").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
}
