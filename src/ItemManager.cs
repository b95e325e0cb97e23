/*
 * Keeps one shared registry of item records keyed by ID, reached through a Unity component that is
 * found in the scene or created on demand. The parser fills it through AddItem. Other code reads
 * single records, type-filtered records, the whole table or its size, and nothing here removes
 * entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

#region [ + ] ItemManager
[Serializable]
public class ItemManager : MonoBehaviour
{
	#region [ - ] Members
	private static ItemManager	m_pInstance = null;

	private Dictionary<int, ItemInfo> m_dicData = new Dictionary<int, ItemInfo>();
	#endregion

	#region [ + ] Properties
	/// <summary>
	/// Searches the scene for an existing ItemManager first, and only when none exists creates a
	/// GameObject with the component and keeps it across scene loads; when several are found, one
	/// of them is returned.
	/// </summary>
	public static ItemManager INSTANCE
	{
		get
		{
			lock ( m_pLock )
			{
				if ( m_pInstance == null )
				{
					m_pInstance = ( ItemManager )FindObjectOfType( typeof( ItemManager ) );

					if( FindObjectsOfType( typeof( ItemManager ) ).Length > 1 )
					{
						return m_pInstance;
					}

					if ( m_pInstance == null )
					{
						GameObject pObject = new GameObject();
						m_pInstance = pObject.AddComponent<ItemManager>();
						pObject.name = (typeof(ItemManager)).ToString();

						DontDestroyOnLoad( pObject );
					}
				}
			}

			return m_pInstance;
		}
	}
	#endregion

	#region [ + ] Methods
	/// <summary>
	/// Keeps the first record for an ID and silently ignores later ones with the same ID.
	/// </summary>
	public void AddItem( ItemInfo _cInfo )
	{
		if( m_dicData.ContainsKey( _cInfo.ID ) )
		{
			return;
		}

		m_dicData.Add( _cInfo.ID, _cInfo );
	}

	public ItemInfo GetItem( int _nID )
	{
		if( m_dicData.ContainsKey( _nID ) )
		{
			return m_dicData[_nID];
		}

		return null;
	}

	/// <summary>
	/// Returns the record only when its TYPE equals 2, otherwise null, as for an unknown ID.
	/// </summary>
	public ItemInfo GetFoodItem( int _nID )
	{
		if( !m_dicData.ContainsKey( _nID ) )
		{
			return null;
		}

		int nType = m_dicData[_nID].TYPE;

		if( nType == 2 )
		{
			return m_dicData[_nID];
		}

		return null;
	}

	/// <summary>
	/// Hands out the live dictionary, so callers' changes alter the registry itself.
	/// </summary>
	public Dictionary<int, ItemInfo> GetAllItems()
	{
		return m_dicData;
	}

	public int GetItemsCount()
	{
		return m_dicData.Count;
	}
	#endregion

	private static System.Object m_pLock = new System.Object();
}
#endregion

#region [ + ] ItemInfo
[Serializable]
public class ItemInfo
{
	#region [ - ] Members
	int			m_nID = 0;
	int			m_nType = 0;
	int			m_nNumber = 0;
	int			m_nAmount = 0;

	string		m_nIcon;
	string		m_nBg;
	#endregion

	#region [ + ] Properties
	public int ID
	{ 
		set { m_nID = value; }
		get { return m_nID; }
	}

	public int TYPE
	{ 
		set { m_nType = value; }
		get { return m_nType; }
	}

	public int NUMBER
	{ 
		set { m_nNumber = value; }
		get { return m_nNumber; }
	}
	
	public string ICON
	{ 
		set{ m_nIcon = value; }
		get{ return m_nIcon; }
	}

	public int AMOUNT
	{ 
		set { m_nAmount = value; }
		get { return m_nAmount; }
	}
	
	public string BG
	{ 
		set{ m_nBg = value; }
		get{ return m_nBg; }
	}
	#endregion
}
#endregion
