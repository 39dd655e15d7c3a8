/*
 * Turns an XML config buffer into market item records, each kept in an ordered list and in a table
 * keyed by ID. ReadDataFromXmlBuffer clears both stores and asks XMLReader.LoadFromMomory for the
 * root element. It walks the direct children tagged TMarketCfg, and ReadTMarketCfgDataFromXml
 * fills one record from each child's sub-elements. Each record is then appended to the list and
 * added to the table. Numeric fields are parsed with int.Parse and text fields are stored as
 * given, so a malformed number ends the load with an exception.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Security;

namespace com.tencent.branevik.happy28
{
    public class MarketCfgLoader : IConfigLoader
    {
        /// <summary>
        /// Header output of XMLReader.LoadFromMomory, refilled by ref on each load and kept between
        /// loads.
        /// </summary>
        tagTResHeadAll resHeadAll;

        ArrayList DataList = new ArrayList();
        Hashtable DataMap = new Hashtable();


        // Configuration Name
        public string ConfigName
        {
            get { return "MarketCfg"; }
        }


        // Read TMarketCfg DataNode From Xml
        private int ReadTMarketCfgDataFromXml(SecurityElement dataNode, ref TMarketCfg structInfo)
        {
            int i = 0;
            if (dataNode.Children.Count > 0)
            {
                for (int j = 0; j < dataNode.Children.Count; ++j)
                {
                    SecurityElement element = dataNode.Children[j] as SecurityElement;

                    // Matching is by exact, case-sensitive tag. Unknown tags are skipped, a
                    // repeated tag overwrites the earlier value, and a missing tag leaves 0 or
                    // null in the field.
                    switch (element.Tag)
                    {                    
                               
                    case "ID": 
                        // ID becomes the table key, so a record without an ID child is stored
                        // under 0.
                        structInfo.ID = int.Parse(element.Text); 
                        break;               
                    case "Sort": 
                        structInfo.Sort = int.Parse(element.Text); 
                        break;               
                    case "ShowAttri": 
                        structInfo.ShowAttri = int.Parse(element.Text); 
                        break;               
                    case "Tag": 
                        // The Tag field is plain element text, kept unparsed; an empty element
                        // gives whatever Text returns for it.
                        structInfo.Tag = element.Text; 
                        break;               
                    case "BuyLimitStartTime": 
                        // The six start and end time fields are kept as raw text. Nothing here
                        // parses them or checks that a start comes before its end.
                        structInfo.BuyLimitStartTime = element.Text; 
                        break;               
                    case "BuyLimitEndTime": 
                        structInfo.BuyLimitEndTime = element.Text; 
                        break;               
                    case "DiscountStartTime": 
                        structInfo.DiscountStartTime = element.Text; 
                        break;               
                    case "DiscountEndTime": 
                        structInfo.DiscountEndTime = element.Text; 
                        break;               
                    case "CountLimitStartTime": 
                        structInfo.CountLimitStartTime = element.Text; 
                        break;               
                    case "CountLimitEndTime": 
                        structInfo.CountLimitEndTime = element.Text; 
                        break;               
                    case "BuyLimit": 
                        // Purchase limits and discounts are whole numbers. int.Parse throws
                        // OverflowException when a value is outside the int range and
                        // FormatException on a decimal such as 9.5.
                        structInfo.BuyLimit = int.Parse(element.Text); 
                        break;               
                    case "CountLimit": 
                        structInfo.CountLimit = int.Parse(element.Text); 
                        break;               
                    case "DayLimit": 
                        structInfo.DayLimit = int.Parse(element.Text); 
                        break;               
                    case "Discount": 
                        structInfo.Discount = int.Parse(element.Text); 
                        break;               
                    case "RenewDiscount": 
                        structInfo.RenewDiscount = int.Parse(element.Text); 
                        break;               
                    case "Unit": 
                        structInfo.Unit = element.Text; 
                        break;               
                    // PriceCount is read like any other int, and it does not limit which slots get
                    // filled. Each of the four price slots below is filled whenever its tags
                    // appear, so a record with PriceCount 1 that carries Price3 still has Price3
                    // set.
                    case "PriceCount": 
                        structInfo.PriceCount = int.Parse(element.Text); 
                        break;               
                    // Slot 1 of four. Each slot has PriceType, Price, Duration, ReturnType and
                    // ReturnCount, and an absent slot keeps zeros in all five.
                    case "PriceType1": 
                        structInfo.PriceType1 = int.Parse(element.Text); 
                        break;               
                    case "Price1": 
                        structInfo.Price1 = int.Parse(element.Text); 
                        break;               
                    case "Duration1": 
                        structInfo.Duration1 = int.Parse(element.Text); 
                        break;               
                    case "ReturnType1": 
                        structInfo.ReturnType1 = int.Parse(element.Text); 
                        break;               
                    case "ReturnCount1": 
                        structInfo.ReturnCount1 = int.Parse(element.Text); 
                        break;               
                    case "PriceType2": 
                        structInfo.PriceType2 = int.Parse(element.Text); 
                        break;               
                    case "Price2": 
                        structInfo.Price2 = int.Parse(element.Text); 
                        break;               
                    case "Duration2": 
                        structInfo.Duration2 = int.Parse(element.Text); 
                        break;               
                    case "ReturnType2": 
                        structInfo.ReturnType2 = int.Parse(element.Text); 
                        break;               
                    case "ReturnCount2": 
                        structInfo.ReturnCount2 = int.Parse(element.Text); 
                        break;               
                    case "PriceType3": 
                        structInfo.PriceType3 = int.Parse(element.Text); 
                        break;               
                    case "Price3": 
                        structInfo.Price3 = int.Parse(element.Text); 
                        break;               
                    case "Duration3": 
                        structInfo.Duration3 = int.Parse(element.Text); 
                        break;               
                    case "ReturnType3": 
                        structInfo.ReturnType3 = int.Parse(element.Text); 
                        break;               
                    case "ReturnCount3": 
                        structInfo.ReturnCount3 = int.Parse(element.Text); 
                        break;               
                    case "PriceType4": 
                        structInfo.PriceType4 = int.Parse(element.Text); 
                        break;               
                    case "Price4": 
                        structInfo.Price4 = int.Parse(element.Text); 
                        break;               
                    case "Duration4": 
                        structInfo.Duration4 = int.Parse(element.Text); 
                        break;               
                    case "ReturnType4": 
                        structInfo.ReturnType4 = int.Parse(element.Text); 
                        break;               
                    case "ReturnCount4": 
                        structInfo.ReturnCount4 = int.Parse(element.Text); 
                        break;               
                    default: break;
                    }
                }
            }

            // Returns 0 on every path, so problems inside a record reach the caller only as
            // exceptions.
            return 0;
        }


        // Load Config From Memory Buffer
        public int ReadDataFromXmlBuffer(ref byte[] buffer)
        {
            // Cleared before the null check, so after a null buffer or a failed parse both stores
            // are empty.
            DataList.Clear();
            DataMap.Clear();

            if (buffer == null)
            {
                return -1;
            }

            // Read Buffer To Element
            SecurityElement element = null;
            // A nonzero result from the reader is passed straight back, with both stores still
            // empty.
            int i = XMLReader.LoadFromMomory(ref buffer, ref resHeadAll, ref element);
            if (i != 0)
            {
                return i;
            }

            // Read Item Element To Config
            if (element.Children.Count > 0)
            {
                for (int j = 0; j < element.Children.Count; ++j)
                {
                    SecurityElement itemElement = element.Children[j] as SecurityElement;
                    // Only exact TMarketCfg children become records; any other sibling is skipped.
                    if (itemElement != null && itemElement.Tag.Equals("TMarketCfg"))
                    {
                        TMarketCfg structInfo = new TMarketCfg();
                        i = ReadTMarketCfgDataFromXml(itemElement, ref structInfo);
                        if (i != 0)
                        {
                            return i;
                        }

                        DataList.Add(structInfo);
                        // Hashtable.Add throws on a repeated ID, and the records added before it
                        // remain in both stores.
                        DataMap.Add(structInfo.ID, structInfo);
                    }
                }
            }

            return 0;
        }

        // Config List 
        public ArrayList GetConfigList()
        {
            // Returns the instance's own list, so the next ReadDataFromXmlBuffer clears what
            // callers are holding.
            return DataList;
        }

        // Config Map
        public Hashtable GetConfigMap()
        {
            // The same live table, keyed by boxed int ID; a lookup must pass an int.
            return DataMap;
        }
    }
}
