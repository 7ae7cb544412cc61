/*
 * Converts between flat XML and key/value collections. It parses child elements into an
 * ordinal-sorted dictionary. It writes a dictionary back under an <xml> root. It packs one-row
 * {name, value} pairs into a twice URL-encoded argument string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Linq;

namespace WeChatPamt_BLL
{
    public class XmlContHdl
    {
        //XML内容转为按键名排序的字典，非XML时为空字典
        public SortedDictionary<String, String> Obt_XmlDict(String str_XmlCont)
        {
            SortedDictionary<String, String> dic_XmlCont = new SortedDictionary<String, String>(StringComparer.Ordinal);
            try
            {
                foreach (XElement xel_XmlNode in XElement.Parse(str_XmlCont).Elements())
                {
                    // Only direct children count; a repeated name keeps its last value, and a
                    // nested element gives its joined text.
                    dic_XmlCont[xel_XmlNode.Name.LocalName] = xel_XmlNode.Value;
                }
            }
            catch (Exception)
            {
            }
            // Null, empty or malformed input makes Parse throw before the loop, so an empty
            // dictionary comes back.
            return dic_XmlCont;
        }

        //获取XML参数中的一个键值对，缺失时值为null
        public String[,] Obt_ArgsPair(String str_ArgsCont, String str_ArgsName)
        {
            String str_ArgsValu;
            Obt_XmlDict(str_ArgsCont).TryGetValue(str_ArgsName, out str_ArgsValu);
            return new String[1, 2] { { str_ArgsName, str_ArgsValu } };
        }

        public String Gen_XmlCont(IDictionary<String, String> dic_XmlCont)
        {
            // Elements follow the dictionary's enumeration order; a key that is not a valid XML
            // name throws.
            return new XElement("xml", dic_XmlCont.Select(kvp_XmlNode => new XElement(kvp_XmlNode.Key, kvp_XmlNode.Value))).ToString(SaveOptions.DisableFormatting);
        }

        //键值对数组生成XML参数，URL中二次编码以免请求验证拦截
        public String Gen_ArgsCont(params String[][,] arr_ArgsPair)
        {
            SortedDictionary<String, String> dic_ArgsCont = new SortedDictionary<String, String>(StringComparer.Ordinal);
            foreach (String[,] arr_OnePair in arr_ArgsPair)
            {
                // Only the first row of each pair is read; a repeated name keeps the last value.
                dic_ArgsCont[arr_OnePair[0, 0]] = arr_OnePair[0, 1];
            }
            return HttpUtility.UrlEncode(HttpUtility.UrlEncode(Gen_XmlCont(dic_ArgsCont)));
        }
    }
}
