/*
 * Empty base for parse results; MailParseBean holds a mail body's text and link fields.
 */
using System;


namespace pocket.tencent.com
{
    public class ParseBaseBean
    {
    }

    public class MailParseBean : ParseBaseBean
    {
        public string SourceText;
        public string Type;
        public string Tittle;
        public string Value;
    }
}
