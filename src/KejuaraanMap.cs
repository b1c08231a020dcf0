/*
 * Builds one horizontal map strip: an instance of a background prefab, land and line sprites sized
 * to a row of nodes, the nodes themselves, and a few hidden firework particles. In the normal Init
 * path, the node list has a fixed layout: index 0 is the entry node, indices 1 to MATCH_COUNT are
 * match nodes in Match_Ids order, and the last index is the trophy. SwitchStatus, RefreshNodes and
 * GetNode rely on that layout. Init, or the coming-soon setup it falls back to, has to run before
 * UpdatePosCam, SetToColor or SwitchStatus, because those use BGParallax and the node list.
 * UpdatePosCam scrolls the background by a ratio and then culls the whole strip.
 */
using UnityEngine;
using System.Collections.Generic;

public class KejuaraanMap : MonoBehaviour {
	
	public GameObject NodePrefab;
	
	public GameObject[] BGCollection;
    

	/// <summary>
	/// Prefab pool for the fireworks; each firework picks one entry at random, so the array must
	/// not be empty when Init runs.
	/// </summary>
	[SerializeField] public GameObject[] ParticleFireworksPrefab = null;
	[SerializeField] public List<GameObject> ParticleFireworks = null;
    
    /// <summary>
    /// Filled by Init in the fixed order described above; the coming-soon path leaves it as it is.
    /// </summary>
    [SerializeField] List<KejuaraanNode> listKejuaraanNode;
	
	public UI2DSprite land, line;
	
	public float PosStartX  { get ; set ; } //-- X of first node
	
	public float NodeDistance { get ; set ; } //-- distance among nodes
	
	public float Width { get ; set ; } //-- map's length
	
    public string kejuaraanId { get ; set ; }

    /// <summary>
    /// Horizontal extent of the instantiated background's renderers, measured once at init and used
    /// for the default parallax ratio.
    /// </summary>
    float BGWidth = 0;
    CScreenObject BGParallax;
	float LAND_HEIGHT = 160;
    /// <summary>
    /// A negative value means UpdatePosCam derives the ratio from Width and BGWidth instead of
    /// using this value.
    /// </summary>
    public float parallaxRatio = -1;
	
	KejuaraanStatus status { get ; set ; }
	
	// Use this for initialization
	void Start () {
		// If Init is called in the same frame the object is instantiated, Start runs afterwards
		// and replaces Init's spacing values; nodes that are already placed keep their positions.
		PosStartX = 160;
		NodeDistance = 400;
	}

    //------------------------------------------------------------------------------------
    public void SetFireworks(bool bOn)
    {
        if (ParticleFireworks == null) return;
        for (int cnt = 0; cnt < ParticleFireworks.Count; cnt++)
        {
            ParticleFireworks[cnt].SetActive(bOn);
        }
    }
    public void Cull()
    {
        // Converts the strip's right end (origin plus Width) to viewport space. A viewport x below
        // -0.25 means the whole strip lies left of the screen, with a quarter-screen margin.
        Vector3 pos = Camera.main.WorldToViewportPoint(transform.position + new Vector3(Width, 0));
        if (pos.x < -0.25f)
        {
            gameObject.SetActive(false);
        }
        else
        {
            // The strip's left end lies past the right edge of the viewport, so nothing of it can
            // be visible.
            pos = Camera.main.WorldToViewportPoint(transform.position);
            if (pos.x > 1f)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);

                // Only a visible strip passes culling down to its nodes; a hidden strip leaves its
                // nodes' state as it was.
                if (listKejuaraanNode != null)
                {
                    foreach (KejuaraanNode node in listKejuaraanNode)
                    {
                        node.Cull();
                    }
                }
            }
        }

    }
    /// <summary>
    /// Puts every match node into a mock pose and the LOCKED status. The entry and trophy nodes are
    /// skipped by the type check.
    /// </summary>
    public void SetToNgenyekKabeh()
    {
        foreach (KejuaraanNode node in listKejuaraanNode)
        {
            if (node.type == KejuaraanNodeType.NODE_MATCH)
            {
                node.SetEnemyMock("win1", "senang");
                node.UpdateMatchStatus(MatchStatus.LOCKED);
               
            }
        }
    }
    /// <summary>
    /// Returns match nodes to their own status via RefreshStatus, which undoes SetToNgenyekKabeh.
    /// </summary>
    public void BaliknoStatusDariNgenyek()
    {
        foreach (KejuaraanNode node in listKejuaraanNode)
        {
            if (node.type == KejuaraanNodeType.NODE_MATCH)
                {
                    node.RefreshStatus();
                }
        }
    }
    public float GetNodePosition(int idxNode)
	{
		// Index 0 is the entry node, so match n sits at index n + 1.
		return listKejuaraanNode[idxNode].transform.localPosition.x;
	}
	
    public float GetNodePosition(string matchId)
    {
        // Throws if no match node has that id, because GetNode then returns null.
        return GetNode(matchId).transform.localPosition.x;
    }


	public void UpdatePosCam(float pos)
	{
        // The default ratio makes the background's far end line up with the land's end. For
        // example, Width 5000 and BGWidth 2000 give 0.6, so a camera position of 1000 sets the
        // background to 600 and it scrolls slower than the land. With Width 0 the float division
        // gives infinity or NaN instead of throwing.
        float parallaxRatio_ = (parallaxRatio < 0) ? (Width - BGWidth) / Width : parallaxRatio;
        // Non-positive camera positions leave the background where it was.
        if (pos > 0)
        {
            BGParallax.xlocal = pos * parallaxRatio_;
        }
		Cull();
       
	}

    /// <summary>
    /// '=' assigns the color to land and line as is. '*' multiplies their stored base colors and
    /// also tints every background sprite. Any other op changes only the nodes. The nodes receive
    /// the color and op in every case.
    /// </summary>
    public void SetToColor(Color color, char op = '*', bool bEkspresi = false)
    {
        switch (op)
        {
            case '=' :
                land.color = color;
                line.color = color;
                break;

            case '*' :
                land.color = ContentSettings.KEJUARAANMAP_LANDCOLOR * color;
                line.color = ContentSettings.KEJUARAANMAP_LINECOLOR * color;

                
                UI2DSprite[] spritesArr = BGParallax.GetComponentsInChildren<UI2DSprite>();
                foreach (UI2DSprite mSprite in spritesArr)
                {
                    // Sprites tagged "nocolour" keep their own base color from ColorBack,
                    // multiplied by the tint. Without that component they are left untouched.
                    if (mSprite.tag == "nocolour")
                    {
                        ColorBack colorback = mSprite.GetComponent<ColorBack>();
                        if (colorback!=null)
                        {
                            mSprite.color = colorback.oriColor * color;
                        }

                    }
                    else
                        mSprite.color = Color.white * color;

                }

                // Background children may use Unity's SpriteRenderer as well as UI2DSprite, so
                // both kinds get the same treatment.
                SpriteRenderer[] spritesArr2 = BGParallax.GetComponentsInChildren<SpriteRenderer>();
                foreach (SpriteRenderer mSprite in spritesArr2)
                {
                    if (mSprite.tag == "nocolour")
                    {
                        ColorBack colorback = mSprite.GetComponent<ColorBack>();
                        if (colorback != null)
                        {
                            mSprite.color = colorback.oriColor * color;
                        }

                    }
                    else
                         mSprite.color = Color.white * color;
                }

                break;
        }

		foreach (KejuaraanNode node in listKejuaraanNode)
		{
			node.SetToColor(color, op, bEkspresi);
		}
    }

    //------------------------------------------------------------------------------------

	void OpenFacebookPage()
	{
		Application.OpenURL("https://social.example/gamepage");
	}

    //-- Initialize as coming soon land
	void InitAsComingSoon()
	{
		// The coming-soon map uses a fixed background slot and creates no nodes, so the node list
		// is not rebuilt here.
		BGParallax = Instantiate(BGCollection[19]).GetComponent<CScreenObject>();
		BGParallax.transform.parent = transform;
		BGParallax.GetComponent<UIPanel>().alpha = 1f;
		BGParallax.xlocal = 0f;
		BGParallax.ylocal = LAND_HEIGHT;
		
		
		//cari area besar area background
		Bounds BGBounds = new Bounds(BGParallax.transform.position, Vector3.zero);
		Renderer[] renderers = BGParallax.GetComponentsInChildren<Renderer>();
		foreach (Renderer renderer in renderers)
		{
			BGBounds.Encapsulate(renderer.bounds);
			// Marker renderers still count toward the bounds, because they are encapsulated before
			// being hidden.
			if (renderer.gameObject.name == "marker")
			{
				renderer.gameObject.SetActive(false);
			}
		}
		BGWidth = BGBounds.size.x;
		
		
		
		// Width is sized as if the full node row existed, so the coming-soon strip matches the
		// length of a real one.
		land.width = (int) (PosStartX + (MatchManager.MATCH_COUNT + 1) * NodeDistance + 200);
		land.height = (int) LAND_HEIGHT;
		line.width = land.width;
		// Land is placed at half its width, so its left edge sits at the map origin. Line is
		// placed on the land's top edge.
		land.transform.localPosition = new Vector3(land.width/2, (int) LAND_HEIGHT/2);
		line.transform.localPosition = new Vector3(line.width/2, (int) LAND_HEIGHT);
		Width = land.width - 4;
		
		// tulisannya
		UILabel[] labels = BGParallax.GetComponentsInChildren<UILabel>();
		UIButton mButton = BGParallax.GetComponentInChildren<UIButton>();
		for (int cnt = 0; cnt < labels.Length; cnt++)
		{
			if (labels[cnt].name == "title1")
            {
                labels[cnt].text = TextManager.GetText("COMING_SOON_MESSAGE");

            }
			else if (labels[cnt].name == "title2")
            {
                labels[cnt].text = TextManager.GetText("COMING_SOON_MESSAGE");
            }
            
			
		}
		
		//- tombol
		EventDelegate eventDelegate = new EventDelegate(this, "OpenFacebookPage");
    	// Wiring the button assumes the background contains a UIButton; GetComponentInChildren
    	// returns null if none exists.
    	EventDelegate.Set(mButton.onClick, eventDelegate);
		
		 
		// fireworks
		ParticleFireworks = new List<GameObject>();
        for (int cnt = 0; cnt < 5; cnt++)
        {
            GameObject firework = Instantiate(ParticleFireworksPrefab[Random.Range(0, ParticleFireworksPrefab.Length)]);
            firework.transform.parent = transform;
			
			// Fireworks gather around the background's horizontal centre, offset by up to ±490 in
			// steps of 10, since the int Random.Range excludes its upper bound.
			float posX = BGWidth / 2 + Random.Range(0, 50) * 10 * (Random.Range(0, 2) == 0 ? 1 : -1);
            firework.transform.localPosition = new Vector3(posX, 150 + Random.Range(0, 25) * (Random.Range(0, 2) == 0 ? 1 : -1));
            firework.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, Random.Range(0, 25) * (Random.Range(0, 2) == 0 ? 1 : -1)));
            firework.SetActive(false);
            ParticleFireworks.Add(firework);
        }

	}

    //------------------------------------------------------------------------------------
    // Public
    //------------------------------------------------------------------------------------

    //------------------------------------------------------------------------------------
    public void Init(int idx, string kejuaraanId_, KejuaraanStatus status_ = KejuaraanStatus.LOCKED, MonoBehaviour rootMap = null, bool bAsWorldMap = false, float ratio = -1, bool bDunia = false)
    {
        // These spacings drive every node position and the land width below, so they must be set
        // before either path builds anything.
        PosStartX = 300;
        NodeDistance = 650;

        kejuaraanId = kejuaraanId_;
       
		//-- no kejuaraan
		if (idx < 0)
		{
			// A negative index takes the coming-soon path and returns before the node list and
			// status are set up.
			InitAsComingSoon();
			return;
        }
        
		listKejuaraanNode = new List<KejuaraanNode>();
        
        kejuaraanId = kejuaraanId_; //-- kejuaraan id

		//---------- bikin background peta
		BGParallax = Instantiate(BGCollection[idx]).GetComponent<CScreenObject>();
        BGParallax.transform.parent = transform;
        BGParallax.GetComponent<UIPanel>().alpha = 1f;
        BGParallax.xlocal = 0f;
        BGParallax.ylocal = LAND_HEIGHT;
        
        //cari area besar area background
        Bounds BGBounds = new Bounds(BGParallax.transform.position, Vector3.zero);
        Renderer[] renderers = BGParallax.GetComponentsInChildren<Renderer>();
        foreach (Renderer renderer in renderers)
		{
			BGBounds.Encapsulate(renderer.bounds);
			if (renderer.gameObject.name == "marker")
			{
				renderer.gameObject.SetActive(false);
			}
		}
		BGWidth = BGBounds.size.x;
		parallaxRatio = ratio;


        //-- JOIN / LOCK / PLAY RLP NODE
        KejuaraanNode newNode = Instantiate(NodePrefab).GetComponent<KejuaraanNode>();
        //-- Node Playbutton: hidden or not player level reach
        if (status_ == KejuaraanStatus.AVAILABLE)
        {
            // The entry node's type follows the status. Any status besides AVAILABLE and LOCKED
            // gives NODE_NONE.
            newNode.Init(KejuaraanNodeType.NODE_JOIN, kejuaraanId);
        }
        //-- Player level doest reach
        else if (status_ == KejuaraanStatus.LOCKED)
        {
            newNode.Init(KejuaraanNodeType.NODE_LOCK, kejuaraanId);
        }
        //-- Player level reach
        else
        {
            newNode.Init(KejuaraanNodeType.NODE_NONE, kejuaraanId);
        }
		listKejuaraanNode.Add(newNode);
        
		// Depth increases along the row: entry 1, matches 2 to MATCH_COUNT+1, trophy
		// MATCH_COUNT+3. Later nodes draw over earlier ones.
		newNode.GetComponent<UIPanel>().depth = 1;
		newNode.transform.parent = transform;
		newNode.transform.localPosition = new Vector3(PosStartX, LAND_HEIGHT);
		
		//--- create all MATCH map nodes
		for (int cnt = 0; cnt < MatchManager.MATCH_COUNT; cnt++)
		{
            newNode = Instantiate(NodePrefab).GetComponent<KejuaraanNode>();
            newNode.Init(KejuaraanNodeType.NODE_MATCH, kejuaraanId, MatchManager.GetMatch(kejuaraanId, MatchManager.Match_Ids[cnt]));
			listKejuaraanNode.Add(newNode);
            newNode.transform.parent = transform;
            // Match cnt sits (cnt+1) node distances from the entry. For example, match 0 is at 300
            // + 650 = 950.
            newNode.transform.localPosition = new Vector3(PosStartX + (cnt + 1) * NodeDistance, LAND_HEIGHT);
			newNode.GetComponent<UIPanel>().depth = cnt + 2;
		}
        //--- Trophy Node
		newNode = Instantiate(NodePrefab).GetComponent<KejuaraanNode>();
        newNode.Init(KejuaraanNodeType.NODE_TROPHY, kejuaraanId);
        listKejuaraanNode.Add(newNode);
        newNode.transform.parent = transform;
        // The trophy sits one step after the last match. With MATCH_COUNT of 5 that is 300 + 6×650
        // = 4200.
        newNode.transform.localPosition = new Vector3(PosStartX + (MatchManager.MATCH_COUNT + 1) * NodeDistance, LAND_HEIGHT);
        newNode.GetComponent<UIPanel>().depth = MatchManager.MATCH_COUNT + 3; 
		
		//---------- set nodes: nyarik space sek di ujung, trus tak tambahi lagi di kanana.... 
        land.width = (int)(PosStartX + (MatchManager.MATCH_COUNT + 1) * NodeDistance + (bAsWorldMap == false ? 200 : Camera.main.ViewportToWorldPoint(new Vector3(1, 0)).x));
		land.height = (int) LAND_HEIGHT;
		line.width = land.width;
        land.transform.localPosition = new Vector3(land.width / 2, (int)LAND_HEIGHT / 2);
		line.transform.localPosition = new Vector3(line.width/2, (int) LAND_HEIGHT);
		Width = land.width - 4;
		
		ParticleFireworks = new List<GameObject>();
        for (int cnt = 0; cnt < 4 ; cnt++)
        {
            GameObject firework = Instantiate(ParticleFireworksPrefab[Random.Range(0, ParticleFireworksPrefab.Length)]);
             
            firework.transform.parent = transform;
            // Here newNode is the trophy, so these fireworks cluster around the trophy position.
            float posX = newNode.transform.localPosition.x + Random.Range(0, 50) * 10 * (Random.Range(0, 2) == 0 ? 1 : -1);
            firework.transform.localPosition = new Vector3(posX, 150 + Random.Range(0, 25) * (Random.Range(0, 2) == 0 ? 1 : -1));
            firework.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, Random.Range(0, 25) * (Random.Range(0, 2) == 0 ? 1 : -1)));
            firework.SetActive(false);
            ParticleFireworks.Add(firework);
        }
        
		// Runs after all nodes exist, because SwitchStatus indexes the first and last list
		// entries.
		SwitchStatus(status_);
		
		
		//-- 'MonoBehaviour rootMap != null' if this map is for KejuaraanDetail view --
		if (rootMap != null)
		{
			foreach (KejuaraanNode node in listKejuaraanNode)
			{
				// Each node gets a callback on rootMap, named by method string, so rootMap must
				// define that method.
				node.SetEventTriggers(rootMap, bDunia ? "OnNodeActionDunia" : "OnNodeAction");
			}
		}
        
    }
    //------------------------------------------------------------------------------------
    // Switch:
    //      AVAILABLE: bisa dimainkan
    //      LOCKED: belum bisa diplay, level kurang
    //      PLAYING: sedang dimainkan di map
    //------------------------------------------------------------------------------------
    public void SwitchStatus(KejuaraanStatus status_)
    {
        // Requires the node list from Init's normal path, since every case indexes it or colors it
        // through SetToColor.
        status = status_;

        switch (status_)
        {
            case KejuaraanStatus.AVAILABLE:
                // Non-playing states darken the whole map with a grey multiply. Only the entry and
                // trophy nodes are then set back by SetColorBackToNormal(false).
                SetToColor(new Color(0.6f, 0.5f, 0.5f));
                BGParallax.GetComponent<UIPanel>().alpha = 1f;

                //-- play button
                listKejuaraanNode[0].SetColorBackToNormal(false);

                //-- last node: trophy
                listKejuaraanNode[listKejuaraanNode.Count - 1].SetColorBackToNormal(false);
                
                break;
            case KejuaraanStatus.LOCKED:
                SetToColor(new Color(0.4f, 0.4f, 0.4f));
                BGParallax.GetComponent<UIPanel>().alpha = 1f;

                //-- play button
                listKejuaraanNode[0].SetColorBackToNormal(false);

                //-- last node: trophy
                listKejuaraanNode[listKejuaraanNode.Count - 1].SetColorBackToNormal(false);
                break;

            case KejuaraanStatus.PLAYING:
                SetToColor(new Color(1f, 1f, 1f));
                // The playing state uses a white tint, which restores base colors, and partly
                // fades the background.
                BGParallax.GetComponent<UIPanel>().alpha = 0.7f;
                
                //-- normal colors for all nodes
                foreach (KejuaraanNode node in listKejuaraanNode)
                {
                    node.SetColorBackToNormal(true);
                }
                
                //-- play-button: toggle
                listKejuaraanNode[0].Init(KejuaraanNodeType.NODE_NONE, kejuaraanId);
                

                //-- update status
                for (int cnt = 0; cnt < MatchManager.MATCH_COUNT; cnt++)
                {
                    Match match = MatchManager.GetMatch(kejuaraanId, MatchManager.Match_Ids[cnt]);
                    // Match statuses are read fresh from MatchManager in Match_Ids order, so
                    // indices line up with Init's layout.
                    listKejuaraanNode[cnt + 1].UpdateMatchStatus(match.MatchStatus);
                }

                break;
        }
    }
    public void RefreshNodes(KejuaraanStatus status_ = KejuaraanStatus.LOCKED)
    {
        // Rebuilds the entry node as NODE_JOIN and every match node from MatchManager, resetting
        // pose and color. The trophy node is not touched.
        listKejuaraanNode[0].Init(KejuaraanNodeType.NODE_JOIN, kejuaraanId);

        for (int cnt = 1; cnt <= MatchManager.MATCH_COUNT; cnt++)
        {
            listKejuaraanNode[cnt].Init(KejuaraanNodeType.NODE_MATCH, kejuaraanId, MatchManager.GetMatch(kejuaraanId, MatchManager.Match_Ids[cnt - 1]));
            listKejuaraanNode[cnt].SetEnemyMock("idle", "normal");
            listKejuaraanNode[cnt].SetColorBackToNormal(true);
        }
    }
    
    public KejuaraanNode GetNode(string matchId)
    {
        //: first item is for playbutton, so matches start at 1
        for (int cnt = 1; cnt <= MatchManager.MATCH_COUNT; cnt++)
        {
            // A linear scan over match indices only. An id that matches no node yields null.
            if (listKejuaraanNode[cnt].MatchId == matchId)
            {
                return listKejuaraanNode[cnt];
            }
        }
        return null;  
    }
   
}
