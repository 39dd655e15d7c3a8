/*
 * Loads question and answer rows from an XML buffer into a list and an ID-keyed table.
 * ReadDataFromXmlBuffer clears both collections and parses the buffer through
 * XMLReader.LoadFromMomory. It then passes each TQuestionCfg child of the root to
 * ReadTQuestionCfgDataFromXml, which copies the strings directly and parses ID and Type as
 * integers. GetConfigList and GetConfigMap return the same collection instances each time.
 */
using System;
using System.Collections;
using System.Security;
using UnityEngine;

namespace com.tencent.branevik.happy28
{
	/// <summary>
	/// @description自定义问题答案
	/// </summary>
	public class TQuestionCfg : TConfig
	{
		public const int MAX_STRING_LENGTH		=1024;
		public int	ID;             // 标号
		public string	Question;       // 问题
		public string	Answer;         // 答案
		public string	QuestionIOS;    // 问题
		public string	AnswerIOS;      // 答案
		public int	Type;           // 0 问题,1 问题模板
	}
	
	public class QuestionCfgLoader:IConfigLoader
	{
		public string ConfigName
		{
			get { return "QuestionCfg"; }
		}
		/// <summary>
		/// Returns -1 for a null buffer and the parser's code on failure; both collections are
		/// already cleared by then. A repeated ID throws from Hashtable.Add after the row was added
		/// to DataList.
		/// </summary>
		public int ReadDataFromXmlBuffer(ref byte[] buffer)
		{
			this.DataList.Clear();
			this.DataMap.Clear();
			
			if(null == buffer)
				return -1;
			
			SecurityElement Root = null;
			
			//加载并解析XML文件。
			int ret = XMLReader.LoadFromMomory(ref buffer,ref this.resHeadAll,ref Root);
			
			if(ret != 0)
				return ret;
			
			if(Root.Children.Count>0)//避免空xml的情况
			{
				for (int j=0; j<Root.Children.Count;j++)
				{
					SecurityElement sl = Root.Children[j] as SecurityElement;
					if(null==sl)
						continue;

					if(! sl.Tag.Equals("TQuestionCfg"))
						continue;

					TQuestionCfg TQuestionCfg_Config = new TQuestionCfg();
					ret = this.ReadTQuestionCfgDataFromXml(sl,ref TQuestionCfg_Config);
					
					if(ret != 0)
						return ret;
					this.DataList.Add(TQuestionCfg_Config);
					this.DataMap.Add(TQuestionCfg_Config.ID,TQuestionCfg_Config);
					
				}
			}
			
			return 0;
		}
		
		public ArrayList GetConfigList()
		{
			return DataList;
		}
		
		public Hashtable GetConfigMap()
		{
			return DataMap;
		}

		
		/// <summary>
		/// 从xml读取自定义问题答案内容
		/// </summary>
		/// <returns>
		/// Result code.
		/// </returns>
		/// <param name='dataNode'>
		/// Data node.
		/// </param>
		/// <param name='structInfo'>
		/// Struct info.
		/// </param>
		private int ReadTQuestionCfgDataFromXml(SecurityElement dataNode,ref TQuestionCfg structInfo)
		{
			
			int count = 0;
			
			if(dataNode.Children.Count>0)
			{
				for (int i=0; i<dataNode.Children.Count;i++)
				{
					SecurityElement Node = dataNode.Children[i] as SecurityElement;
					
					// Unknown tags are skipped. String fields missing from the node stay null,
					// while ID and Type stay 0.
					switch(Node.Tag)
					{	
					case "ID":
						structInfo.ID = Int32.Parse(Node.Text);
						break;
					case "Question":
						structInfo.Question = Node.Text;
						break;
					case "Answer":
						structInfo.Answer = Node.Text;
						break;
					case "QuestionIOS":
						structInfo.QuestionIOS = Node.Text;
						break;
					case "AnswerIOS":
						structInfo.AnswerIOS = Node.Text;
						break;
					case "Type":
						structInfo.Type = Int32.Parse(Node.Text);
						break;
					}
				}
			}
			
			return 0;
		}
		
		/// <summary>
		/// Receives the resource header that LoadFromMomory parses on each load.
		/// </summary>
		private tagTResHeadAll resHeadAll;
		private ArrayList DataList = new ArrayList();
		/// <summary>
		/// Keyed by the boxed int ID, so lookups must use an int key.
		/// </summary>
		private Hashtable DataMap = new Hashtable();
	}
	
}
