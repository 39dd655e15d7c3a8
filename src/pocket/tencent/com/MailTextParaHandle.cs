/*
 * Splits a mail body into display text and an optional link. Text before the first '{' becomes
 * SourceText, and the part up to the next '}' is read as '&'-separated key=value pairs.
 * Occurrences of the player's Uin in the text are replaced with the player's nickname in color
 * markup.
 */
using System;


namespace pocket.tencent.com
{

    public class MailTextParaHandle : ITextParse
    {
        public ParseBaseBean Para(string text)
        {
            var bean = new MailParseBean();
            if (!String.IsNullOrEmpty(text))
            {
                int leftBrace = text.IndexOf("{");
                // Without a closing brace the length is 0, so the parameter part is empty and only
                // the text before '{' is kept.
                int rightBrace = leftBrace >= 0 ? text.IndexOf("}", leftBrace + 1) : -1;
                string rawText = text;
                if (leftBrace >= 0)
                {
                    rawText = text.Substring(0, leftBrace);
                    int length = rightBrace >= 0 ? rightBrace - leftBrace - 1 : 0;
                    string p = text.Substring(leftBrace + 1, length);
                    if (!String.IsNullOrEmpty(p))
                    {
                        // Lowercased first, so keys match in any case, and values, a URL too, come
                        // out in lower case.
                        p = p.ToLower();
                        // E.g. 'Hi{Type=1&Tittle=Go&Value=x}' gives SourceText 'Hi', Type '1',
                        // Tittle '[u]go[/u]' and Value 'x'.
                        string[] strArray = p.Split('&');
                        for (int i = 0; i < strArray.Length; i++)
                        {
                            // Keys match by substring in this order, so an entry containing both
                            // 'type' and 'value' is taken as Type.
                            if (strArray[i].Contains("type"))
                            {
                                bean.Type = strArray[i].Split('=')[1];
                            }
                            else if (strArray[i].Contains("tittle"))
                            {
                                bean.Tittle = "[u]" + strArray[i].Split('=')[1] + "[/u]";
                            }
                            else if (strArray[i].Contains("value"))
                            {
                                bean.Value = strArray[i].Split('=')[1];
                            }
                        }
                    }
                }
                if (rawText.Contains(GameInfo.Instance().Uin.ToString()))
                {
                    rawText = rawText.Replace(GameInfo.Instance().Uin.ToString(), "[FFCC33]" + GameInfo.Instance().NickName + "[-]");
                }
                bean.SourceText = rawText;
            }
            return bean;
        }
    }
}
