/*
 * Moves its object every frame along a curve picked by the wave setting. A counter starts at the
 * negative of the start point and grows by the speed on each Update, and the object is placed at a
 * point computed from it. With the x axis setting, the counter is the horizontal position and the
 * wave gives the height. With the y axis setting the roles are mostly swapped. Awake caches the
 * transform before Start and Update use it, and z is always 0.
 */
using UnityEngine;

//Wave names
public enum _WaveName
{
	/// <summary>
	/// The order matters: a scene stores the chosen wave by its number.
	/// </summary>
	sin, PositiveSine, NegativeSin, cos, PosCos, NegCos, IncRamp, DecRamp ,IncExp, DecExp, IncExpRev, DecExpRev,
	/// <summary>
	/// Every name here has a branch in both axis blocks of Cube.Update; a name with no branch
	/// leaves the object where it last was.
	/// </summary>
	Parabola1, Parabola2, Parabola3, Parabola4, zigzag1 , zigzag2, Custom1, Custom2, Custom3, Custom4,
	Triangle1, Triangle2, tan ,square , RampStep1, RampStep2
}
public class Cube : MonoBehaviour {

	//use for moving object
	private int count = 0;
	//store the degree value of the coordinate
	private float mfAngle;
	private float y;
	/// <summary>
	/// Added to the counter once per frame, so speed depends on frame rate: at 60 frames a second,
	/// 0.05 advances the counter by 3 each second.
	/// </summary>
	public float _fSpeed;
	/// <summary>
	/// Start sets the counter to the negative of this, so a value of 6 starts at counter -6, which
	/// is position (-6, -6) for IncRamp on the x axis.
	/// </summary>
	public float _StartPoint;
	/// <summary>
	/// Picks which of the two blocks in Update runs, x making the counter the horizontal coordinate
	/// and y the vertical one.
	/// </summary>
	public _Axis _axis;
	public _WaveName _Wave;
	// Cache transformatiom
	private Transform mTransform;
	// Store the current position
	private Vector3 mPosition;

	//script is used for moving the Cube object on the scene
	//moving up and down
	//Cache transformation component
	void Awake ()
	{
		// Cached once so every Update writes through the stored reference.
		mTransform = transform;
	}//End void Awake
	
	// Use this for initialization
	
	void Start () 
	{
		//use for moving object
		mfAngle = - _StartPoint ;
	}//End void Start
	
	// Update is called once per frame
	
	void Update () 
	{
		//increment the dgree over time
		//it use for defining the coordinate of the object in radian

		mfAngle += _fSpeed;
	
		if(_axis == _Axis.x)
		{

	
		// axix X changed
		
		//convert the degree value to sine value
		//use for y-axix of the object's position

			if(_Wave == _WaveName.sin)
			{
				//counter clockwise circle

				mPosition.Set (mfAngle, Mathf.Sin(mfAngle), 0f);
				//update the object new position
				mTransform.position = mPosition;

			}// EDN f(_WaveName.sin)

			// Absolute value of sine, so negative halves are flipped up: angle -pi/2 gives height
			// 1, not -1.
			if(_Wave == _WaveName.PositiveSine)
			{
				mTransform.position = new Vector3 (mfAngle,Mathf.Sin(mfAngle)>=0?Mathf.Sin(mfAngle):-Mathf.Sin(mfAngle),0f);
			}

			// Negative absolute value, keeping the height in [-1, 0].
			if(_Wave == _WaveName.NegativeSin)
			{
				mTransform.position = new Vector3 (mfAngle,Mathf.Sin(mfAngle)>=0?-Mathf.Sin(mfAngle):Mathf.Sin(mfAngle),0f);
			}

			if(_Wave == _WaveName.cos)
			{
				//clockwise circle
				mPosition.Set (mfAngle * 2, Mathf.Cos(Mathf.Exp(mfAngle)), 0f);
				//update the object new position
				mTransform.position = mPosition;
			
			}// end if(_WaveName.cos
			
			// Uses 1 - cos while cosine is non-negative and -1 - cos otherwise: angle 0 gives 0,
			// just below pi/2 nears 1 and just above it nears -1, so the height jumps by 2 at each
			// zero of cosine.
			if(_Wave == _WaveName.PosCos)
			{
				mTransform.position = new Vector3(mfAngle, (Mathf.Cos(mfAngle) >= 0 ?  1 - Mathf.Cos(mfAngle) : (-1 - Mathf.Cos(mfAngle))),0f);
			}
			
			// Swaps the two cases of PosCos, so angle 0 gives -2 and angle pi gives 2.
			if(_Wave == _WaveName.NegCos)
			{
				mTransform.position = new Vector3(mfAngle, Mathf.Cos(mfAngle) >= 0? (-1 - Mathf.Cos(mfAngle)) : (1 - Mathf.Cos(mfAngle)),0f);
				
			}
			
			if(_Wave == _WaveName.IncRamp)
			{
				//increasing ramp-  goes from lower left to upper right
				mPosition.Set (mfAngle, mfAngle, 0f);
				mTransform.position = mPosition;
			}
			if(_Wave == _WaveName.DecRamp)
			{
				//decreasing ramp -goes from upper left to lower right
				mPosition.Set (mfAngle, -mfAngle, 0f);
				mTransform.position = mPosition;
			}
//			X-axis ; Exponential -y = Exp(w); 
//			
//			y-axis ; Exponential -x = Exp(w1); x & y are interchanged
			if(_Wave == _WaveName.IncExp)
			{
				// e to the counter is always positive and grows fast: angle 3 gives about 20.1 and
				// angle -3 about 0.05.
				mPosition.Set (mfAngle, Mathf.Exp(mfAngle), 0f);
				mTransform.position = mPosition;
			}
			if(_Wave == _WaveName.DecExp)
			{
				mPosition.Set (mfAngle, -Mathf.Exp(mfAngle), 0f);
				mTransform.position = mPosition;
			}
			// x runs against the counter, so this is the IncExp curve mirrored left to right.
			if(_Wave == _WaveName.IncExpRev)
			{
				mPosition.Set (-mfAngle, Mathf.Exp(mfAngle), 0f);
				mTransform.position = mPosition;
			}//End if(_Wave == _WaveName.IncExpRev)
			if(_Wave == _WaveName.DecExpRev)
			{
				mPosition.Set (-mfAngle, -Mathf.Exp(mfAngle), 0f);
				mTransform.position = mPosition;
			}//End if(_Wave == _WaveName.DecExpRev)
		
			// Height is angle squared plus angle minus 4, clamped to [-5, 5], with x at twice the
			// counter. The lowest point is -4.25 at angle -0.5, so only the upper clamp ever
			// applies. It holds at 5 beyond about 2.54 and below about -3.54, and angle 2 gives
			// (4, 2).
			if(_Wave == _WaveName.Parabola1)
			{
				mTransform.position = new Vector3(mfAngle *2, mfAngle * mfAngle + mfAngle - 4f >= 5f ? 5f : mfAngle * mfAngle + mfAngle -4f <= -5f ? -5f : mfAngle * mfAngle + mfAngle - 4f ,0f);
			}
			
			// Parabola2 to Parabola4 reuse the same clamped value, negating the height, the x, or
			// both.
			if(_Wave == _WaveName.Parabola2)
			{
				mTransform.position = new Vector3(mfAngle *2, -(mfAngle * mfAngle + mfAngle - 4f >= 5f ? 5f : mfAngle * mfAngle + mfAngle -4f <= -5f ? -5f : mfAngle * mfAngle + mfAngle - 4f) ,0f);
			}
			
			if(_Wave == _WaveName.Parabola3)
			{
				mTransform.position = new Vector3(-mfAngle *2, mfAngle * mfAngle + mfAngle -4f >= 5f ? 5f : mfAngle * mfAngle + mfAngle -4f <= -5f ? -5f : mfAngle * mfAngle + mfAngle - 4f,0f);
			}
			
			if(_Wave == _WaveName.Parabola4)
			{
				mTransform.position = new Vector3(-mfAngle *2, -(mfAngle * mfAngle + mfAngle - 4f >= 5f ? 5f : mfAngle * mfAngle + mfAngle -4f <= -5f ? -5f : mfAngle * mfAngle + mfAngle - 4f) ,0f);
			}
			
			if(_Wave == _WaveName.zigzag1)
			{
				mTransform.position = new Vector3(mfAngle *2, ((2/mfAngle) >= -3f ? -7f : (2/mfAngle) <= 3f ? 7f : 2/mfAngle), 0f);
			}
			if(_Wave == _WaveName.zigzag2)
			{
				mTransform.position = new Vector3(mfAngle *2, -((2/mfAngle) >= -5f ? -5f : (2/mfAngle) <= 5f ? 5f : 2/mfAngle),0f);
			}
			
			// Height is the cube of the counter clamped to [-5, 5], with x at five times the
			// counter. The clamp takes over past about ±1.71: angle 1 gives (5, 1) and angle 2
			// gives (10, 5).
			if(_Wave == _WaveName.Custom1)
			{
				mTransform.position = new Vector3(mfAngle * 5f, (mfAngle * mfAngle * mfAngle) >= 5f ? 5f : (mfAngle * mfAngle * mfAngle) <= -5f ? -5f : (mfAngle * mfAngle * mfAngle) , 0f);
			}
			
			// Custom2 to Custom4 negate the height, the x, or both of the same clamped cube.
			if(_Wave == _WaveName.Custom2)
			{
				mTransform.position = new Vector3(mfAngle * 5f, -((mfAngle * mfAngle * mfAngle) >= 5f ? 5f : (mfAngle * mfAngle * mfAngle) <= -5f ? -5f : (mfAngle * mfAngle * mfAngle)) , 0f);
			}
			
			if(_Wave == _WaveName.Custom3)
			{
				mTransform.position = new Vector3(-mfAngle * 5f, (mfAngle * mfAngle * mfAngle) >= 5f ? 5f : (mfAngle * mfAngle * mfAngle) <= -5f ? -5f : (mfAngle * mfAngle * mfAngle) , 0f);
			}
			if(_Wave == _WaveName.Custom4)
			{
				mTransform.position = new Vector3(-mfAngle * 5f, -((mfAngle * mfAngle * mfAngle) >= 5f ? 5f : (mfAngle * mfAngle * mfAngle) <= -5f ? -5f : (mfAngle * mfAngle * mfAngle)) , 0f);
			}
			
			// Twice the absolute counter, a V with its point at the origin: angles -1 and 1 both
			// give height 2.
			if(_Wave == _WaveName.Triangle1)
			{
				mTransform.position = new Vector3(mfAngle, mfAngle >= 0 ? mfAngle * 2f : -mfAngle * 2f,0f);
			}
			// The same V turned upside down, so the height never goes above 0.
			if(_Wave == _WaveName.Triangle2)
			{
				mTransform.position = new Vector3(mfAngle, mfAngle >= 0 ? - mfAngle * 2f :  mfAngle * 2,0f);
			}
			
			// Tangent clamped to [-2, 2], so near odd multiples of pi/2 the object rests at the
			// limit instead of shooting off.
			if(_Wave == _WaveName.tan)
			{
				mTransform.position = new Vector3(mfAngle, Mathf.Tan(mfAngle) >= 2f ? 2f :  Mathf.Tan(mfAngle) <= -2f ? -2f :  Mathf.Tan(mfAngle), 0f);
			}
			
			if(_Wave == _WaveName.square)
			{
				mTransform.position = new Vector3(mfAngle * 1f, (2/Mathf.Sin(mfAngle)) >= -2f ? -2f : 1 / Mathf.Sin(mfAngle) <= 2f ? 2f : 2/Mathf.Sin(mfAngle), 0f);
			}
			
			// Ceiling of the absolute counter gives whole-number steps: angles 1.2 and -1.2 both
			// give height 2, and 0.5 gives 1.
			if(_Wave == _WaveName.RampStep1)
			{
				//curve, noisy  Y -axis movement,not so good, but fun
				mTransform.position = new Vector3(mfAngle, Mathf.Ceil(mfAngle < 0 ? -mfAngle : mfAngle), 0);
			}
			
			// Ceiling of the negative absolute counter, so angle 1.2 gives -1 and 0.5 gives 0, one
			// step nearer zero than the mirror of RampStep1.
			if(_Wave == _WaveName.RampStep2)
			{
				mTransform.position = new Vector3(mfAngle, Mathf.Ceil(mfAngle < 0 ? mfAngle : -mfAngle), 0f);
			}

		}// end if(_axis == _Axis.x) 
		// Mostly the x-axis formulas with the coordinates swapped. The ramps, the cube clamp of 7
		// and the triangle width differ.
		if(_axis == _Axis.y)
		{
	//axis y changed

			if(_Wave == _WaveName.sin)
			{
				mTransform.position = new Vector3(mfAngle, Mathf.Sin(mfAngle < 0 ? -mfAngle : mfAngle), 0f);
			}
			
			// Both sin checks match the same value, so this position replaces the one set just
			// above in the same frame.
			if(_Wave == _WaveName.sin)
			{
				mTransform.position = new Vector3(Mathf.Sin(mfAngle), mfAngle, 0f);
				
			}// EDN f(_WaveName.sin)
			
			if(_Wave == _WaveName.PositiveSine)
			{
				mTransform.position = new Vector3(Mathf.Sin(mfAngle)>= 0 ?  Mathf.Sin(mfAngle) : - Mathf.Sin(mfAngle), mfAngle, 0f);
			}
			
			if(_Wave == _WaveName.NegativeSin)
			{
				mTransform.position = new Vector3(Mathf.Sin(mfAngle) >= 0 ? - Mathf.Sin(mfAngle) :  Mathf.Sin(mfAngle) , mfAngle, 0f);
			}
			
			if(_Wave == _WaveName.cos)
			{
				mTransform.position = new Vector3(Mathf.Cos(Mathf.Exp(mfAngle)), mfAngle,0f);
			}// end if(_WaveName.cos
			
			if(_Wave == _WaveName.PosCos)
			{
				mTransform.position = new Vector3(Mathf.Cos(mfAngle) >= 0 ?  1 - Mathf.Cos(mfAngle) : (-1 - Mathf.Cos(mfAngle)) , mfAngle, 0f);
			}
			
			if(_Wave == _WaveName.NegCos)
			{
				mTransform.position = new Vector3(Mathf.Cos(mfAngle) >= 0 ?  (-1 - Mathf.Cos(mfAngle)) : 1 - Mathf.Cos(mfAngle) , mfAngle, 0f);
				
			}
			
			if(_Wave == _WaveName.IncRamp)
			{
				// (-counter, counter) runs from lower right to upper left, unlike IncRamp on the x
				// axis.
				mTransform.position = new Vector3(-mfAngle, mfAngle,0f);
			}
			if(_Wave == _WaveName.DecRamp)
			{
				// Both coordinates fall as the counter grows, so the path runs from upper right to
				// lower left.
				mTransform.position = new Vector3(-mfAngle, -mfAngle, 0f);
			}
//			X-axis ; Exponential -y = Exp(w); 
//			
//			y-axis ; Exponential -x = Exp(w1); x & y are interchanged

			if(_Wave == _WaveName.IncExp)
			{
				mTransform.position = new Vector3(Mathf.Exp(mfAngle), mfAngle,0f);
			}
			if(_Wave == _WaveName.DecExp)
			{
				mTransform.position = new Vector3(-Mathf.Exp(mfAngle), mfAngle, 0f);
			}
			if(_Wave == _WaveName.IncExpRev)
			{
				mTransform.position = new Vector3(Mathf.Exp(mfAngle), -mfAngle, 0f);
			}
			if(_Wave == _WaveName.DecExpRev)
			{
				mTransform.position = new Vector3(-Mathf.Exp(mfAngle), -mfAngle,0f);
			}
			
			if(_Wave == _WaveName.Parabola1)
			{
				mTransform.position = new Vector3(mfAngle * mfAngle + mfAngle - 4f >= 5f ? 5f : mfAngle * mfAngle + mfAngle -4f <= -5f ? -5f : mfAngle * mfAngle + mfAngle - 4f , mfAngle * 2,0f);
			}
			
			if(_Wave == _WaveName.Parabola2)
			{
				mTransform.position = new Vector3(-(mfAngle * mfAngle + mfAngle - 4f >= 5f ? 5f : mfAngle * mfAngle + mfAngle -4f <= -5f ? -5f : mfAngle * mfAngle + mfAngle - 4f) , mfAngle * 2,0f);
			}
			
			if(_Wave == _WaveName.Parabola3)
			{
				mTransform.position = new Vector3(mfAngle * mfAngle + mfAngle -4f >= 5f ? 5f : mfAngle * mfAngle + mfAngle -4f <= -5f ? -5f : mfAngle * mfAngle + mfAngle - 4f, -mfAngle * 2,0f);
			}
			
			if(_Wave == _WaveName.Parabola4)
			{
				mTransform.position = new Vector3(-(mfAngle * mfAngle + mfAngle - 4f >= 5f ? 5f : mfAngle * mfAngle + mfAngle -4f <= -5f ? -5f : mfAngle * mfAngle + mfAngle - 4f), -mfAngle * 2,0f);
			}
			
			if(_Wave == _WaveName.zigzag1)
			{
				mTransform.position = new Vector3(( 2/mfAngle) >= -3f ? -7f : (2/mfAngle) <= 3f ? 7f : (2/mfAngle), mfAngle * 2,0f);
			}
			if(_Wave == _WaveName.zigzag2)
			{
				mTransform.position = new Vector3(-((2/mfAngle) >= -5f ? -5f : (2/mfAngle) <= 5f ? 5f : (2/mfAngle)), mfAngle * 2,0f);
			}
			//same colors strips
			if(_Wave == _WaveName.Custom1)
			{
				// Here the cube is clamped to [-7, 7] and the height moves at five times the
				// counter. The clamp takes over past about ±1.91: angle 1 gives (1, 5).
				mTransform.position = new Vector3((mfAngle * mfAngle * mfAngle)>= 7f ? 7f : (mfAngle * mfAngle * mfAngle) <= -7f ? -7f : (mfAngle * mfAngle * mfAngle), mfAngle * 5f,0f);
			}
			//same colors strips
			if(_Wave == _WaveName.Custom2)
			{
				mTransform.position = new Vector3(-((mfAngle * mfAngle * mfAngle) >= 7f ? 7f : (mfAngle * mfAngle * mfAngle) <= -7f ? -7f : (mfAngle * mfAngle * mfAngle)), mfAngle * 5f,0f);
			}
			//same colors strips
			if(_Wave == _WaveName.Custom3)
			{
				mTransform.position = new Vector3((mfAngle * mfAngle * mfAngle) >= 7f ? 7f : (mfAngle * mfAngle * mfAngle) <= -7f ? -7f : (mfAngle * mfAngle * mfAngle), -mfAngle * 5f,0f);
			}
			//same colors strips
			if(_Wave == _WaveName.Custom4)
			{
				mTransform.position = new Vector3(-((mfAngle * mfAngle * mfAngle) >= 7f ? 7f : (mfAngle * mfAngle * mfAngle) <= -7f ? -7f : (mfAngle * mfAngle * mfAngle)), -mfAngle * 5f,0f);
			}
			
			if(_Wave == _WaveName.Triangle1)
			{
				// Uses the plain absolute counter without the x-axis doubling, so the V opens to
				// the right with its point at the origin.
				mTransform.position = new Vector3(mfAngle >= 0 ? mfAngle : -mfAngle, mfAngle ,0f);
			}
			if(_Wave == _WaveName.Triangle2)
			{
				mTransform.position = new Vector3(mfAngle >= 0 ? - mfAngle :  mfAngle, mfAngle ,0f);
			}
			
			if(_Wave == _WaveName.tan)
			{
				mTransform.position = new Vector3(Mathf.Tan(mfAngle) >= 2f ? 2f :  Mathf.Tan(mfAngle) <= -2f ? -2f :  Mathf.Tan(mfAngle), mfAngle,0f);
			}
			
			if(_Wave == _WaveName.square)
			{
				mTransform.position = new Vector3((2/Mathf.Sin(mfAngle)) >= -2f ? -2f : 1 / Mathf.Sin(mfAngle) <= 2f ? 2f : 2/Mathf.Sin(mfAngle),mfAngle, 0f);
			}
			
			if(_Wave == _WaveName.RampStep1)
			{
				//curve, noisy  Y -axis movement,not so good, but fun
				mTransform.position = new Vector3(Mathf.Ceil(mfAngle < 0 ? -mfAngle : mfAngle), mfAngle, 0f);
			}
			
			if(_Wave == _WaveName.RampStep2)
			{
				mTransform.position = new Vector3(Mathf.Ceil(mfAngle < 0 ? mfAngle : -mfAngle), mfAngle, 0f);
			}
			
			
		}//end if(_axis == _Axis.y)		
	}//End void Update
}// End Cube
