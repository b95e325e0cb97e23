/*
 * Loads item data from an XML file at startup and registers each entry with ItemManager. Start
 * runs a coroutine that waits for the file download, then Interpret parses the text and adds one
 * ItemInfo per child element.
 */
#region [ - ] Using
using System;
using System.Collections;
using System.Runtime.Remoting.Contexts;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using UnityEngine;
#endregion

#region [ + ] ItemParse
public class ItemParse : MonoBehaviour
{
    private string m_strName = "Data.xml";

    // Use this for initialization
    void Start ()
    {
        StartCoroutine( Process() );
    }
	
    // Update is called once per frame
    private void Update ()
    {
    }

    private IEnumerator Process()
    {
        string strPath = string.Empty;

        // Builds a jar URL to the file inside the application archive's assets folder.
        strPath = "jar:file://" + Application.dataPath + "!/assets/" + m_strName;

        WWW www = new WWW( strPath );

        yield return www;

        Interpret( www.text );
    }

    private void Interpret( string _strSource )
    {
        StringReader pReader = new StringReader( _strSource );

        // Drops the first character before parsing; if the rest fails to load, the whole original
        // text is parsed instead, uncaught.
        pReader.Read();

        XmlNodeList pList = null;
        XmlDocument pDocument = new XmlDocument();
        pDocument.XmlResolver = null;

        try
        {
            pDocument.LoadXml( pReader.ReadToEnd() );
        }
        catch( Exception pEx )
        {
            pDocument.LoadXml( _strSource );
        }

        // Matches only a root element named Item_Monster; each child needs all six attributes, and
        // a missing or non-numeric one throws, stopping the remaining entries.
        pList = pDocument.SelectNodes( "Item_Monster" );

        foreach( XmlNode pNode in pList )
        {
            if( pNode.Name.Equals( "Item_Monster" ) && pNode.HasChildNodes )
            {
                foreach( XmlNode pNode1 in pNode.ChildNodes )
                {
                    ItemInfo pInfo = new ItemInfo();
                    pInfo.ID = System.Int32.Parse( pNode1.Attributes.GetNamedItem( "id" ).Value );
                    pInfo.ICON = pNode1.Attributes.GetNamedItem( "icon" ).Value;
                    pInfo.BG   = pNode1.Attributes.GetNamedItem( "bg" ).Value;
                    pInfo.TYPE = System.Int32.Parse( pNode1.Attributes.GetNamedItem( "type" ).Value );
					pInfo.NUMBER = System.Int32.Parse( pNode1.Attributes.GetNamedItem( "number" ).Value );
					pInfo.AMOUNT = System.Int32.Parse( pNode1.Attributes.GetNamedItem( "amount" ).Value );

					ItemManager.INSTANCE.AddItem( pInfo );
                }
            }
        }
    }
}
#endregion
