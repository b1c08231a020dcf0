/*
 * Simulates the shuttle's flight and plays it back frame by frame. A throw precomputes a path of
 * positions, one per frame tick, into pathArr. UpdateTick walks that list with linear
 * interpolation each frame and reports whether the shuttle is flying, at its hit target or landed.
 * SetPosByTime, GetHitRatio and GetDistanceRatio sample the same list to judge how far a player is
 * from a reachable hit point. AccumulateForce, SetEffect and SetCockAsSpesialAttack drive the
 * color, trails, particles and blink, and Reset clears timing, target, effects and accumulated
 * force.
 */
using UnityEngine;
using  System.Collections.Generic;
	
public class ShuttleCock: MonoBehaviour {
	
	private float angle;
	private Animator myAnimator;	
	private SpriteRenderer myRenderer;
	private Blinker myBlinker;
	private TrailRenderer myTrailRenderer;
	private TrailRenderer myTrailRenderer2;
	
	public bool bPerfect{get;set;}
	public float Force{get;set;}
	public bool bKetatap{get;set;}
	public bool bServe{get;set;}
	public ParticleSystem particle;
	public ParticleSystem particleSpesialAttack;
	public ParticleSystem particleSmoke;
	
	private float posX;
	private float posY;
	private float posStartX;
	private float posStartY;
	private float speedHorz;
	private float speedVert;
	
	private float TIME_STEPPER =8;
	/// <summary>
	/// Flight path with one point per tick, filled by Throw's full simulation or by ThrowTajam.
	/// </summary>
	private List<CPosition> pathArr;
	private int tTotal;
	/// <summary>
	/// Hit time in milliseconds, compared with tCurr converted to ms in UpdateTick; tHitIdx holds
	/// the same moment as a path index.
	/// </summary>
	public int tHit;
	public int tHitIdx;
	private float tCurr;
	/// <summary>
	/// Gravity per tick squared in the closed-form height y = y0 + vy*t + g*t*t/2.
	/// </summary>
	private float g = -0.6f;
	
	private Color currColor = Color.white;
	private Color colorTransparent = new Color(1,1,1,0.7f);
	private float currAngle;
	private bool bRetro = false;
	
	
	/// <summary>
	/// Horizontal speed is multiplied by this each tick, so x slows while height follows the
	/// parabola.
	/// </summary>
	private float drag = 0.987f;
	public bool bLob;
	private float xTarget;
	private float yTarget;
	private CPosition posTarget = new CPosition();
	
	
	private float _x;
	public float xBef {get;set;}
	public float yBef {get;set;}
	
	public bool IsMissile{get{
		return particleSmoke.gameObject.active;
	}}
	
	/// <summary>
	/// Each setter rebuilds the transform from the cached other coordinate and pins z to 0, so
	/// position must change through these properties to stay in step with the scene.
	/// </summary>
	public float x {
		get { return _x; }
		set {
			gameObject.transform.position = new Vector3(value,y,0);
			_x = value;
		}
	}
	
	private float _y;
	public float y {
		get { return _y; }
		set {
			gameObject.transform.position = new Vector3(x,value,0);
			_y = value;
		}
	}
	
	
	/// <summary>
	/// The getter returns degrees, while the setter takes radians and stores them in currAngle.
	/// </summary>
	public float rotation
 	{
		get {
			return currAngle * 180.0f / Mathf.PI;
		}
		set {
			currAngle = value;
			gameObject.transform.localEulerAngles = new Vector3(0, 0, currAngle * 180.0f/ Mathf.PI);
		}
	}
	
	public float landX {get;set;}
	public float landY {get;set;}
	public float apexY {get;set;}
	
	public float XTarget {
		get { return posTarget.x ; }
	}
	
	public float YTarget {
		get { return posTarget.y ; }
	}

	/// <summary>
	/// True while the planned hit time in ms is still later than tActual.
	/// </summary>
	public bool bHitBefore(float tActual){
		return tHit-tActual> 0;
	}
	
	public int TTotalPath
	{
		get { return tTotal; }
	}
	
	public float cAccumulateForce{get;set;}
	private int T_STEP = 1;
	private float MAX_ACCUMULATEFORCE = 8;
	
	void Awake () {
		myAnimator = GetComponent<Animator>();
		myRenderer = GetComponent<SpriteRenderer>();
		myBlinker = GetComponent<Blinker>();
		myTrailRenderer = GetComponent<TrailRenderer>();
		// The second trail lives on the particle object; its sorting order one below the main
		// trail draws it underneath.
		myTrailRenderer2 = particle.GetComponent<TrailRenderer>();
		landY  = Game.GAMESCREEN_LAND;
		myTrailRenderer.enabled = false;
		myTrailRenderer2.enabled = false;
		
		myTrailRenderer.sortingOrder = 1087;
		myTrailRenderer2.sortingOrder = 1086;
	}
	
	public void Reset(){
		tHit = 0;
		tCurr = 0;
		xTarget = 0;
		yTarget = 0;
		bLob = false;
		landY  = Game.GAMESCREEN_LAND;
		currColor = Color.white;
		myRenderer.color = currColor;
		
		currAngle =  -Mathf.PI / 2;
		gameObject.transform.localRotation = Quaternion.Euler(0, 0, -90);
		myTrailRenderer.enabled = false;
		myTrailRenderer2.enabled = false;
		particle.enableEmission = false;
		particleSpesialAttack.gameObject.SetActive(false);
		particleSmoke.gameObject.SetActive(false);
		bSpecialAttack = false;
		myBlinker.TurnBlinkOff();
		cAccumulateForce  = 0;
		bKetatap = false;
	}
	
	public void SetPos(float x_ , float y_)
	{
		x = x_;
		y = y_;
	}
	
	
	public void SetPosByTime(int t)
	{
		myTrailRenderer.enabled = false;
		myTrailRenderer2.enabled = false;
		
		// Converts milliseconds to fractional ticks; at 60 fps one tick is about 16.67 ms, so t =
		// 100 gives 6.0 and index 6.
		float time = t/(1000.0f / Application.targetFrameRate);
	
		int idxRound = (int)Mathf.Floor(time);
		
		// Interpolation reads idxRound+1, hence the upper bound; during a serve, with no path or
		// out of range, the position stays put, though trails are still switched off.
		if(bServe == false && pathArr != null && idxRound < pathArr.Count-1 && idxRound >= 0 )
		{
			float remain = time-idxRound;
			x = pathArr[idxRound].x + (pathArr[idxRound+1].x-pathArr[idxRound].x)*remain;
			y = pathArr[idxRound].y + (pathArr[idxRound+1].y-pathArr[idxRound].y)*remain;
		}
	}
	
	public void SetHitTarget(float x , float y , int t){
		xTarget = x;
		yTarget = y;
		// Integer division: at 60 fps the factor is 16, and UpdateTick uses the same integer
		// factor when it compares against tHit.
		tHit = t * (1000 / Application.targetFrameRate);
		tHitIdx = t;
	}
	
	public void SetAsMissile(bool bActive = true){
		particleSmoke.gameObject.SetActive(bActive);
	}
	
	private delegate void UpdateMovement(float dt);
	
	public void Throw(float posX , float posY , float force , float angle , int dir , bool bPerfect_ = false , bool bSimOnly = false)
	{
		bPerfect = bPerfect_;
		posStartX = posX;
		posStartY = posY;
		tTotal = 0;
		tCurr = 0;
		// Callers pass degrees with up negative; negating and converting gives radians where a
		// positive sine means upward speed, e.g. -70 becomes about 1.22 rad.
		angle = - (angle / 180) * Mathf.PI;
		currAngle = angle;
		float angleSin  = Mathf.Sin(angle);
		
		speedHorz = Mathf.Cos(angle) * force;
		speedVert = angleSin * force;
		
		float _tempX = posX;
		float _tempY = posY;
		
		Force = force;
		
		if(!bSimOnly){
			apexY = posStartY;
			T_STEP = 1;
			int t = 0;
			pathArr = new List<CPosition>();
			// Records one point per tick until the height reaches landY or 300 points exist;
			// tTotal then equals the point count, which indexing by tTotal elsewhere relies on.
			while(_tempY > landY && pathArr.Count < 300){
				_tempX += T_STEP * speedHorz;
				// Height uses t before it advances, so the first point keeps the start height
				// while x has already moved one step.
				_tempY = posStartY + speedVert * t + 0.5f * g * t * t ;
				t += T_STEP;
				
				speedHorz *= drag;
				if(apexY < _tempY){
					apexY = _tempY;
				}
				pathArr.Add(new CPosition(){x = _tempX , y = _tempY}); 
			}
			
			tTotal = t;
			landX = pathArr[pathArr.Count-1].x;
		}
		else{
			// Estimate only: two-tick steps with drag squared get below landY quickly, then single
			// ticks backward find the crossing; pathArr is untouched, but Force, tTotal, landX and
			// apexY are overwritten.
			apexY = posStartY;
			
			int t = 0;
			T_STEP = 2;
			int _count = 0;
			while(_tempY > landY && _count < 400){
				_tempX += T_STEP * speedHorz;
				
				_tempY = posStartY + speedVert * t + 0.5f * g * t * t ;
				t += T_STEP;
				
				
				speedHorz *= drag*drag;
				
				if(apexY < _tempY){
					apexY = _tempY;
				}
				
				_count ++;
				if(_count > 399)
					Debug.Log("ACNOOOOOOOOOOOOOOO");
			}
			T_STEP = 1;
			_count = 0;
			
			while(_tempY < landY && _count < 400) {
				
				t -= T_STEP;
				_tempY = posStartY + speedVert * t + 0.5f * g * t * t ;
				
				if(_tempY > landY){
					t+= T_STEP;
					break;
				}
				
				_tempX -= T_STEP * speedHorz;
				
				// Dividing by drag undoes one tick of slowdown while stepping back.
				speedHorz /= drag;
				
				_count ++;
				
				if(_count > 399)
					Debug.Log("ACNOOOOOOOOOOOOOOO");
			}
			tTotal = t;
			
			landX = _tempX;
		}
	}
	
	public void ThrowSuperLob(float posX , float posY , float force , int dir)
	{
		// The upper int bound of Random.Range is exclusive, so dir 1 picks 65 to 79 degrees and
		// any other dir 100 to 114, steep lobs toward opposite sides.
		int angle = dir == 1 ? -Random.Range(65,80): -Random.Range(100,115);
		Throw(posX , posY , force*1.1f, angle , 1 , false , false);
		
		int counter = 0;
		// Up to five retries pull the landing inside the screen: force drops by 2 and, for dir 1
		// or -1, the angle moves 3 degrees toward vertical; these retries start from force, not
		// force*1.1.
		while((landX < -Game.GAMESCREEN_WIDTH/2 || landX > Game.GAMESCREEN_WIDTH/2) && counter < 5)
		{
			counter++;
			force -=2;
			angle += -dir * 3;
			Throw(posX , posY , force , angle , dir , false , false);
		}
		
		counter = 0;
		float goalWidth = (dir) * Game.GAMESCREEN_WIDTH/10;
		// Then up to five retries push the landing past a tenth of the screen width on dir's side,
		// moving the angle 4 degrees away from vertical and adding 2 force each time.
		while(((landX-goalWidth) *dir) < 0  && counter < 5)
		{
			counter++;
			angle += dir * 4;
			force +=2;
			Throw(posX , posY , force , angle , dir , false , false);
		}
		counter = 0;
	}
	
	public void ThrowTajam(float x1 , float y1 , float x2 , float y2,bool bAsMissile = true)
	{
		int steps = 8;
		pathArr = new List<CPosition>();
		// Straight shot in eighths of the segment; the loop keeps stepping past (x2,y2) until a
		// point at or below the land line has been added or 99 points exist, and tTotal ends as
		// the point count.
		float stepX = (x2-x1) / steps;
		float stepY = (y2-y1) / steps;
		
		pathArr = new List<CPosition>();
		int t = 0;
		for(float _tempY = t*stepY + y1; _tempY > Game.GAMESCREEN_LAND &&  t < 99 ; t++){
			_tempY = t*stepY + y1;
			
			pathArr.Add(new CPosition(){x = (t * stepX + x1) , y = _tempY});
		}
		tTotal = t;
		// Both markers exceed 80, which makes GetHitRatio return 1 for these shots.
		Force = bAsMissile ? 99 : 98;
	}
	 
	public void AccumulateForce(float forceAdd){
		cAccumulateForce += forceAdd;
		if( cAccumulateForce >  MAX_ACCUMULATEFORCE){
			cAccumulateForce = MAX_ACCUMULATEFORCE;
		}
		
		if( cAccumulateForce < 0 ){
			cAccumulateForce = 0;
		}
		// Green falls to 0 over the full range and blue over half of it; at 4 of 8 the color is
		// (1, 0.5, 0), at 8 pure red.
		float green = 255 - 255 / MAX_ACCUMULATEFORCE * cAccumulateForce;
		float blue = 255 - 255 / MAX_ACCUMULATEFORCE * (cAccumulateForce*2);
		blue = blue < 0 ? 0 : blue;
		
		currColor = new Color(1,Mathf.Max(0,green) / 255, Mathf.Max(0,blue) / 255);
		myRenderer.color = currColor;
		
		// From half the maximum on, each call has a one in two chance to turn the shuttle into a
		// special attack.
		if(cAccumulateForce >= MAX_ACCUMULATEFORCE/2){
			int rand = Random.Range(0,2);
			if(rand == 0 )
			SetCockAsSpesialAttack();
		}
	}
	
	public CPosition GetPosBasedOnY(float yMin , float yMax , bool bSmash , int dir, ref int t )
	{
		// Scans backward over indices tTotal-1 down to tTotal/2 for the highest point strictly
		// between yMin and yMax; on equal heights the later index stays. Needs tTotal no larger
		// than pathArr.Count.
		int idx = tTotal;
		
		CPosition pos = null;
		while(idx > tTotal/2){
			idx--;
			
			if(pathArr[idx].y > yMin && pathArr[idx].y < yMax)
			{
				if(pos == null || pos.y < pathArr[idx].y){
					pos = pathArr[idx];
					t = idx;
				}else if(pos.y < pathArr[idx].y){
					pos = pathArr[idx];
					t = idx;
				}
			}
		}
		
		//Kalau Gak ada nemu pos disesuaikan aja
		 
		if(pos == null){
			// Fallback: from two entries before the end, the first point at or below landY+100,
			// at the latest the last one.
			int futureIdx = tTotal - 2;
			while(futureIdx < tTotal - 1 && pathArr[futureIdx].y >  landY+100){
				futureIdx++;
			}
			// t keeps its incoming value on this fallback.
			pos = pathArr[futureIdx];
		}
		
		posTarget.x = pos.x;
		posTarget.y = pos.y;	
		return pos;
	}
	
	public float GetDistanceRatio(int tInMs , float acc = 0 , bool bAI = false , bool bDebug = false)
	{
		if(tHitIdx < pathArr.Count)
		{
			
			float dx = pathArr[tHitIdx].x - x;
			float dy = pathArr[tHitIdx].y - y;
			float distance = Mathf.Sqrt(dx*dx + dy*dy);
			// Distance to the hit point divided by 80 + 1.8*acc, e.g. 98 units at acc 10; an
			// out-of-range tHitIdx gives 1.
			float basicMove = (0.8f + (acc / 10) * 0.18f) * 100;
			
			return distance/basicMove;
		}
		return 1;
	}
	
	
	public float GetHitRatio (int tInMs , float acc = 0 , bool bAI = false , bool bDebug = false){
		
		// Serves, a missing path and ThrowTajam shots (Force 98 or 99) all count as ratio 1.
		if(bServe || pathArr == null ||Force > 80){
			return 1;
		}
		
		// Moves the shuttle itself to its position at tInMs, so this call changes x and y.
		SetPosByTime(tInMs);
		
		if(tHitIdx > pathArr.Count-1){
			// ERROR KALAU KEJADIAN YG INI
			Debug.Log("Err: pathArr");
			return 5;
		}
		
		float dx = pathArr[tHitIdx].x - x;
		float dy = pathArr[tHitIdx].y - y;
		float distance = Mathf.Sqrt(dx*dx + dy*dy);
		
		// Counts rings of growing width until the distance fits; humans get 10 extra reach.
		// Example: acc 0, human, distance 40 gives ranges 18, 29, 43, so the result is 2.
		float basicMove = TIME_STEPPER + acc / 7f;
		float maxHitRange = basicMove + (bAI ? 0 : 10);
		float ratio = 0;
		while(distance > maxHitRange){
			
			basicMove += 3 + (ratio > 1 ? (ratio)*20 + acc / 7f : 0);
			maxHitRange +=basicMove ;
			ratio++;
		}
		
		if(bDebug && ratio > 3){
			Debug.Log("Ratio"+tInMs +":"+distance+":"+ratio+":"+( maxHitRange));
		}
		return ratio;
	}
	
	
	public int UpdateTick(float dt)
	{
		// Returns 1 in flight, 2 at the target or past tHit, 3 once landed or after the path ends;
		// landing overrides 2.
		int state = 3; 
		
		xBef = x;
		yBef = y;
		
		myBlinker.UpdateBlinker(dt);
		tCurr += dt;
		
		int idxRound = (int)Mathf.Floor(tCurr);
		
		if(tCurr < pathArr.Count-1)
		{
			
			float remain = tCurr-idxRound;
			x = pathArr[idxRound].x + (pathArr[idxRound+1].x-pathArr[idxRound].x)*remain;
			y = pathArr[idxRound].y + (pathArr[idxRound+1].y-pathArr[idxRound].y)*remain;
			state = 1;	
			if(bRetro){
				int tSpin = 45;
				float tempRot = ((currAngle * 180.0f/ Mathf.PI) +360 ) % 360;
				
				tempRot = tempRot > 360 -tSpin/2 ? 0 : tempRot;
			}
			
			if(tCurr < pathArr.Count)
			{
				currAngle = Mathf.Atan2 (pathArr[idxRound+1].y - pathArr[idxRound].y, pathArr[idxRound+1].x - pathArr[idxRound].x);
				gameObject.transform.localEulerAngles = new Vector3(0, 0, currAngle * 180.0f/ Mathf.PI);
			}
			
			// && binds before ||: either at or below the target height within 50 units
			// horizontally, or elapsed ms has reached tHit; with tHit at 0, as after Reset, the
			// time test holds on every tick.
			if(y <= yTarget && Mathf.Abs(x-xTarget) < 50 || tCurr * (1000 / Application.targetFrameRate) >= tHit)
			{
				state = 2;
			}
			
			
			if(y < landY){
				y =landY;
				state = 3;
				
			}
			
		}
		return state;
	}
	
	public void SetEffect(bool bEffect , Color color1 , Color color2 , bool bSpesialAttack = false){
		
		myTrailRenderer.enabled = false;
		myTrailRenderer2.enabled = false;
		// Emission is on in both modes: bEffect gives yellow particles, the particle trail and a
		// blink, otherwise faint particles and a main trail scaled by accumulated force, e.g.
		// force 8 gives rate 40 and trail time 0.175.
		particle.enableEmission = true;
		
		if(bEffect)
		{
			myBlinker.SetBlink(color1, color2 , 3 , false);		
			particle.startColor =   Color.yellow;
			particle.emissionRate =   100;
			
			myTrailRenderer2.enabled = true;
		}else{
			myBlinker.TurnBlinkOff();
			particle.startColor =  colorTransparent;
			particle.emissionRate = cAccumulateForce * 5;
			
			myTrailRenderer.time = cAccumulateForce/80 + 0.075f;
			
			myTrailRenderer.enabled = true;
		}
	}
	
	public bool bSpecialAttack= false;
	public  SpecialAttackType currSpecialAtt = SpecialAttackType.SUPER_LOB;
	
	
	public void SetCockAsSpesialAttack(){
		currSpecialAtt  = SpecialAttackType.SUPER_LOB;
		bSpecialAttack = true;
		particleSpesialAttack.gameObject.SetActive(true);
		myBlinker.TurnBlinkOff();
		// SetEffect(false) turns the blink off, so the blink is set after it.
		SetEffect(false, Color.red, Color.yellow );
		myBlinker.SetBlink(Color.white, Color.yellow , 3 , false);
	}
}
