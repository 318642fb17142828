using UnityEngine;
using System;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using LitJson;
using Facebook.Unity;

public partial class ILSWebServer : ILSSingleton<ILSWebServer>
{
	// LoginServer 와 통신 클래스
	//---------------------------------------------------------------------------
	//  URL
	//---------------------------------------------------------------------------		
	private string m_szLoginUrl = string.Empty;
	
	private string m_szBundleVersion = "v1.2.4";
	
	private int m_iVersion = 24;
	
	// Login Key
	private string m_szLoginKey = string.Empty;
	
	// ..RevMessage
	private string m_szRevMessage = string.Empty;
	
	// Simulation TutoRial
	private Dictionary<int, int> m_mapTutorial = new Dictionary<int, int>();
	
	public static List<eILSMessage> m_listRequest;	
	public static WWW WebServer;
	private float matchStartTime;
	
	//---------------------------------------------------------------------------				
	//		
	private void Awake()
	{
		// 라이브 서버와 통신
		if (ILSSingleton<ILSDataManager>.inst.Build_IsLiveServer)
			m_szLoginUrl = "http://203.0.113.10/PlayCoin/";
		else
		{
			// QA 서버와 통신
			if((ILSSingleton<ILSDataManager>.inst.QA_URL) == ILSDataManager.eQAServerURL.Internal)
				m_szLoginUrl = "http://203.0.113.11/PlayCoin/";
			else
				m_szLoginUrl = "http://203.0.113.12/PlayCoin/";
		}
	}
	private void OnEnable()
	{
		// 최초 수행시간
		this.matchStartTime = Time.time;
	}	
	// 패킷 버전
	public int GetVersion() { return m_iVersion; }
	// 번들 버전
	public string GetBundleVersion() { return m_szBundleVersion; }
	// 패키지 정책 - Platform Select	
	public int GetPackage()
	{
#if UNITY_ANDROID
		return 13;
#elif UNITY_IPHONE
		return 12;
#else // ELSE
		return 10;
#endif // UNITY_ANDROID
	
	}
	// Login OS Setting
	public int GetOS()
	{
# if UNITY_ANDROID || UNITY_IPHONE
		return 1;
#else
		return 0;
#endif		
	}	
	// Account - Set
	void SetAccount(string szAccount)
	{
		m_szAccount = szAccount;
	}
	// Account - Get
	public string GetAccount()
	{
		return m_szAccount;
	}
	//---------------------------------------------------------------------------	
	// Login Key - Get
	public string GetLoginKey()
	{
		return m_szLoginKey;
	}	
	//---------------------------------------------------------------------------	
	// eILSMessage (< 1000000 에 대한 리스트 보호)
	void AddRequest( eILSMessage msg)
	{
		m_listRequest.Add(msg);		
	}	
	//---------------------------------------------------------------------------	
	// eILSMessage - All Clear
	public void RemoveAllRequest()
	{	
		m_listRequest.Clear();
		ILSCtrlLoading _CtrlLoading = (ILSCtrlLoading)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.Loading);
		if (_CtrlLoading) _CtrlLoading.LoadingCloseAll();
	}
	//---------------------------------------------------------------------------		
	// eILSMessage - Remove Target ( 단일 메세지 )
	public bool RemoveRequest(eILSMessage msg)
	{
		// Loading Bar ID
	    if ( (int)msg >= 1000000 )
		{
			if ( 0 != m_listRequest.Count)	// List 공허 상태 가능성 존재.
			{
				m_listRequest.Remove(msg);
	            ILSCtrlLoading _CtrlLoading = (ILSCtrlLoading)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.Loading);
	            _CtrlLoading.LoadingClose(msg);
				return true;
			}
		} 
		return false;
	}
	//---------------------------------------------------------------------------			
	// eILSMessage - Validation Message
	bool IsValidRequest()
	{		
		if ( 0 == m_listRequest.Count)
		{
			return true; //  Validation
		}
		return false;
	}
	//---------------------------------------------------------------------------	
	// eILSMessage - Check Same Message
	bool IsExistSameMessage(eILSMessage eMSG)
	{		
		if (0 < m_listRequest.Count)
		{
			for(int i = 0; i<m_listRequest.Count; i++)
			if ( m_listRequest[i] == eMSG )
				return true;
		}		
		return false;
	}

	private void Start()
    {
        m_listRequest = new List<eILSMessage>();
    }
}
