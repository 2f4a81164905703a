/*
 * Static helpers, each of which loads the XML file at a path, finds a node by XPath and reads or
 * changes its inner text or one attribute. Every writer saves the whole document back to the same
 * path. Each call reloads the file, so no state carries over between calls. An empty attribute
 * name means inner text rather than an attribute. Every method except GetAttributeList swallows
 * all exceptions.
 */
using System;
using System.Xml;
namespace RssAutoDownloader.Component
{
    public class XmlHelper
    {
        /// <summary>
        /// Every member is static, so an instance is never needed.
        /// </summary>
        public XmlHelper()
        {
        }
        #region 读取XML中指定节点的值
        /// <summary>
        ///  读取XML中指定节点的值
        /// </summary>
        /// <param name="path">要操作的文件路径</param>
        /// <param name="node">查询的节点名</param>
        /// <param name="attribute">节点的属性名，为空表示取节点的Text值</param>
        /// <returns></returns>
        public static string Read(string path, string node, string attribute)
        {
            string value = "";
            try
            {
                XmlDocument xDoc = new XmlDocument();
                // With no resolver, external resources such as a referenced DTD are not fetched
                // while loading.
                xDoc.XmlResolver = null;
                xDoc.Load(path);
                XmlNode xNode = xDoc.SelectSingleNode(node);
                // If the XPath matches nothing, or the attribute is absent, the null dereference
                // is caught and "" is returned; a null attribute argument ends the same way.
                value = attribute.Equals("") ? xNode.InnerText : xNode.Attributes[attribute].Value;
                return value;
            }
            catch { return value; }
        }
        #endregion
        #region 取特性值
        /// <summary>
        /// The attribute argument picks the value taken from each node, but the nodes themselves
        /// always come from the fixed XPath below.
        /// </summary>
        public static string[] GetAttributeList(string path, string attribute)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.Load(path);
            // Only case elements that carry a name attribute are returned; e.g. three case
            // elements with two named give an array of length 2.
            XmlNodeList xNode = xDoc.SelectNodes("/root/ProgramList/case[@name]");
            int nodeCount = xNode.Count;
            string[] value = new string[nodeCount];
            for (int i = 0; i < nodeCount; i++)
            {
                // Nothing is caught here, so a missing file or a node lacking the requested
                // attribute throws to the caller.
                value[i] = attribute.Equals("") ? xNode[i].InnerText : xNode[i].Attributes[attribute].Value;
            }
            return value;
        }
        #endregion

        #region 插入节点或节点的属性
        /// <summary>
        /// 插入节点或节点的属性
        /// </summary>
        /// <param name="path">要操作的文件路径</param>
        /// <param name="node">要插入的节点名</param>
        /// <param name="element">插入的节点名</param>
        /// <param name="attribute">属性名，为空表示插入节点值，否则插入节点属性值。</param>
        /// <param name="value">节点值或属性值</param>
        public static void Insert(string path, string node, string element, string attribute, string value)
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.Load(path);
                XmlNode xNode = xDoc.SelectSingleNode(node);
                // If both element and attribute are empty, nothing is changed, yet the file is
                // still rewritten by the Save below.
                if (element.Equals(""))
                {
                    //如果插入节点为空，则插入属性
                    if (!attribute.Equals(""))
                    {
                        // A match that is not an element makes this cast throw, and then the save
                        // is skipped.
                        XmlElement xElem = (XmlElement)xNode;
                        xElem.SetAttribute(attribute, value);
                    }
                }
                else
                {
                    //插入elem节点
                    XmlElement xElem = xDoc.CreateElement(element);
                    if (attribute.Equals(""))
                        xElem.InnerText = value;
                    else
                        xElem.SetAttribute(attribute, value);
                    // The new element goes after any existing children of the matched node.
                    xNode.AppendChild(xElem);
                }
                xDoc.Save(path);
            }
            catch { }
        }
        #endregion

        #region 更新节点或节点的属性
        /// <summary>
        /// 更新节点或节点的属性
        /// </summary>
        /// <param name="path">要操作的文件路径</param>
        /// <param name="node">要更新的节点名</param>
        /// <param name="attribute">属性名，空则更新节点值，否则更新属性值</param>
        /// <param name="value">更新的值</param>
        public static void Update(string path, string node, string attribute, string value)
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.Load(path);
                XmlNode xNode = xDoc.SelectSingleNode(node);
                // The cast comes before the branch, so a matched node that is not an element
                // aborts both kinds of update.
                XmlElement xElem1 = (XmlElement)xNode;
                if (attribute.Equals(""))
                    xElem1.InnerText = value;
                else
                    xElem1.SetAttribute(attribute, value);
                // Save is reached only if every earlier step succeeded, so a failed lookup leaves
                // the file on disk as it was.
                xDoc.Save(path);
            }
            catch { }
        }
        #endregion

        #region 删除节点或节点的属性
        /// <summary>
        /// 删除节点或节点的属性
        /// </summary>
        /// <param name="path">要操作的文件路径</param>
        /// <param name="node">要删除的节点名</param>
        /// <param name="attribute">要删除的属性名，为空则删除节点，否则删除节点的属性</param>
        public static void Delete(string path, string node, string attribute)
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.Load(path);
                XmlNode xNode = xDoc.SelectSingleNode(node);
                // The cast runs even when the whole node is to be removed, so a non-element match
                // aborts removal too.
                XmlElement xElem1 = (XmlElement)xNode;
                //如果要删除节点
                if (attribute.Equals(""))
                    xNode.ParentNode.RemoveChild(xNode);
                else //删除的是属性
                    xElem1.RemoveAttribute(attribute);
                xDoc.Save(path);
            }
            catch { }
        }
        #endregion
    }
}
