/*
 * Precomputes a projectile path as a list of points in ThrowMe. UpdateTick then moves the owning
 * CScreenObject along that path, setting its position and rotation. ThrowMe must run before
 * UpdateTick. UpdateTick returns 1 while in flight and 3 once the path is used up or the object
 * reaches the ground line.
 */
using UnityEngine;
using System.Collections.Generic;

public class Thrower : MonoBehaviour
{
	private int tTotal;
	private float tCurr;
	private List<CPosition> pathArr;
	public float rotationalSpeed;
    private CScreenObject myObj;
    public bool bAngleFollow;
    public bool bChild;

    void Awake()
    {
        myObj = GetComponent<CScreenObject>();
    }

	public void ThrowMe( float posX, float posY, float force, float angle, int dir, bool bPerfect_ = false, bool bChild_ = false, bool bAngleFollow_ = false, float diffLand = 0 )
	{
		pathArr = new List<CPosition>();
		tTotal = 0;
		tCurr = 0;
		// Degrees are converted to radians and negated, so 45 becomes -π/4.
		angle = -(angle / 180) * Mathf.PI;

		float xWind = 0.99f;
		float xSpeed = Mathf.Cos( angle ) * force;
		float ySpeed = Mathf.Sin( angle ) * force;
		posY += 5;

		float g = -0.6f;

		float nextXPos = posX;
		float nextYPos = posY;

		int tickCounter = 0;
		int tickDir = 1;
        bAngleFollow = bAngleFollow_;
        bChild = bChild_;

        bool bGoingDown = false;

		// Points are generated until the path falls below the ground line, or, for a perfect
		// throw, below the starting height plus diffLand once descending. There are at most 300
		// points.
		while( nextYPos > ( bPerfect_? (posY - 5) + (bGoingDown? diffLand : 0) : Game.GAMESCREEN_LAND) && pathArr.Count < 300 )
		{
			nextXPos   = nextXPos   + (tickDir * xSpeed);

            float prevYPos = nextYPos;
			// y follows the closed form with g = -0.6 per tick squared. x is stepped instead, with
			// xSpeed shrinking 1% per tick.
			nextYPos = posY + (ySpeed * tickCounter) + (0.5f * g * tickCounter * tickCounter);

            bGoingDown = nextYPos < prevYPos;

			tickCounter += tickDir;
			xSpeed *= xWind;

			pathArr.Add( new CPosition(){ x = nextXPos, y = nextYPos } );
		}
		tTotal = tickCounter;
	}
	
	public int UpdateTick( float dt )
	{
		tCurr += 1;

		// tCurr grows by one each call, so each call lands on the next stored point.
		int t = (int)Mathf.Floor( tCurr );
		int returnCode = 3;

		// Stopping at Count - 1 keeps t + 1 a valid index.
		if( tCurr < (pathArr.Count - 1) )
		{
			float tDiff = tCurr - t;
			
			if( bChild )
            {
                myObj.xlocal = pathArr[t].x + (( pathArr[t+1].x - pathArr[t].x ) * tDiff);
                myObj.ylocal = pathArr[t].y + (( pathArr[t+1].y - pathArr[t].y ) * tDiff);    
            }
            else
            {
                myObj.x = pathArr[t].x + (( pathArr[t+1].x - pathArr[t].x ) * tDiff);
                myObj.y = pathArr[t].y + (( pathArr[t+1].y - pathArr[t].y ) * tDiff);
            }


			if( !bAngleFollow )
            {
                myObj.rotation += rotationalSpeed;
            }
            else
            {
                // In follow mode the rotation is the heading of the current segment, in degrees.
                float dy = pathArr[t+1].y - pathArr[t].y;
                float dx = pathArr[t+1].x - pathArr[t].x;

                float angle = Mathf.Atan2(dy, dx);
                myObj.rotation = angle * 180 / Mathf.PI;
            }

            returnCode = 1;
			// The ground check reads myObj.y even when only the local coordinates were set above.
			if( myObj.y < Game.GAMESCREEN_LAND )
			{
				myObj.y = Game.GAMESCREEN_LAND;
				returnCode = 3;
			}
		}
		
		return returnCode;
	}
}
