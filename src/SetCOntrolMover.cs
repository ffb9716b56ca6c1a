using UnityEngine;

[System.Serializable]
public class SetCOntrolMover : MonoBehaviour
{
	//set in inspector, used to determine which controls are gonna be on
	public bool joystick;
	public bool joystickBack;
	public bool jumpbutton;
	public bool fireButton;

	

	//attempt to make user defined button layout
	public int fireX;
	public int fireY;
	public int fireH;
	public int fireW;
	
	public int jumpX;
	public int jumpY;
	public int jumpH;
	public int jumpW;
	
	public int padX;
	public int padY;
	public int padH;
	public int padW;
	
	public Vector2 startingPosition; // Holds the starting position of the guiTexture
	public Vector2 startingScreenCenter;
	// The inset the scene gives; each LateUpdate applies the saved layout to it afresh.
	Rect sceneInset;

	void Awake(){
	sceneInset = guiTexture.pixelInset;
	}
/// <summary>
/// Reads the saved layout every frame. Keys never saved read as 0, which leaves that offset out.
/// </summary>
void Update(){

fireX = PlayerPrefs.GetInt("fireX");
fireY = PlayerPrefs.GetInt("fireY");
fireH = PlayerPrefs.GetInt("fireH");
fireW = PlayerPrefs.GetInt("fireW");
jumpX = PlayerPrefs.GetInt("jumpX");
jumpY = PlayerPrefs.GetInt("jumpY");
jumpH = PlayerPrefs.GetInt("jumpH");
jumpW = PlayerPrefs.GetInt("jumpW");
padX = PlayerPrefs.GetInt("padX");
padY = PlayerPrefs.GetInt("padY");
padH = PlayerPrefs.GetInt("padH");
padW = PlayerPrefs.GetInt("padW");


}
	
	
	//upd move button to one in preferences
	void  LateUpdate (){
		guiTexture.pixelInset = sceneInset;
	//adjustable joystick
		if(joystick){
			//x position
			float a = guiTexture.pixelInset.x + padX;
			Rect  b = guiTexture.pixelInset;
			b.x = a;
			guiTexture.pixelInset = b;
			
			//y position
			float c = guiTexture.pixelInset.y  + padY;
			Rect  d = guiTexture.pixelInset;
			d.y = c;
			guiTexture.pixelInset = d;
			
			//width
			float e = guiTexture.pixelInset.width + padH  ;
			Rect  f = guiTexture.pixelInset;
			f.width = e;
			guiTexture.pixelInset = f;
			
			//height
			float h = guiTexture.pixelInset.height + padW  ;
			Rect  j = guiTexture.pixelInset;
			j.height = h;
			guiTexture.pixelInset = j;
			
			
			//adjust controls for native resolution--1024
			if(Screen.width == 1024)
			{
				//y position
				float k = guiTexture.pixelInset.y  + 140;
				Rect  l = guiTexture.pixelInset;
				l.y = k;
				guiTexture.pixelInset = l;
					
				//width
				float m = guiTexture.pixelInset.width + 20;
				Rect  n = guiTexture.pixelInset;
				n.width = m;
				guiTexture.pixelInset = n;
					
				//height
				float o = guiTexture.pixelInset.height + 20  ;
				Rect  p = guiTexture.pixelInset;
				p.height = o;
				guiTexture.pixelInset = p;
	
			}
			//native res for silly nook
			if(Screen.width == 960)
			{
				//x position
				float x = guiTexture.pixelInset.x  + 10;
				Rect  y = guiTexture.pixelInset;
				y.x = x;
				guiTexture.pixelInset = y;
				
				//y position
				float z = guiTexture.pixelInset.y  + 15;
				Rect  aa = guiTexture.pixelInset;
				aa.y = z;
				guiTexture.pixelInset = aa;
					
				//width
				float ac = guiTexture.pixelInset.width + 95;
				Rect  ad = guiTexture.pixelInset;
				ad.width = ac;
				guiTexture.pixelInset = ad;
					
				//height
				float ae = guiTexture.pixelInset.height + 95  ;
				Rect  af = guiTexture.pixelInset;
				af.height = ae;
				guiTexture.pixelInset = af;
			}
		}
		
		//second joystick for tandem bike level
		//adjustable joystickBack
		if(joystickBack){
			//x position
			float g = guiTexture.pixelInset.x + padX;
			Rect  h = guiTexture.pixelInset;
			h.x = g;
			guiTexture.pixelInset = h;
			
			//y position
			float i = guiTexture.pixelInset.y  + padY;
			Rect  j = guiTexture.pixelInset;
			j.y = i;
			guiTexture.pixelInset = j;
			
			//width
			float k = guiTexture.pixelInset.width + padH  ;
			Rect  l = guiTexture.pixelInset;
			l.width = k;
			guiTexture.pixelInset = l;
			
			//height
			float m = guiTexture.pixelInset.height + padW  ;
			Rect  n = guiTexture.pixelInset;
			n.height = m;
			guiTexture.pixelInset = n;
			
			
			//adjust controls for native resolution--1024
			if(Screen.width == 1024)
			{
				//y position
				float o = guiTexture.pixelInset.y  + 140;
				Rect  p = guiTexture.pixelInset;
				p.y = o;
				guiTexture.pixelInset = p;
					
				//width
				float q = guiTexture.pixelInset.width + 20;
				Rect  r = guiTexture.pixelInset;
				r.width = q;
				guiTexture.pixelInset = r;
					
				//height
				float s = guiTexture.pixelInset.height + 20  ;
				Rect  t = guiTexture.pixelInset;
				t.height = s;
				guiTexture.pixelInset = t;
	
			}
			//native res for silly nook
			if(Screen.width == 960)
			{
				//x position
				float u = guiTexture.pixelInset.x  + 10;
				Rect  v = guiTexture.pixelInset;
				v.x = u;
				guiTexture.pixelInset = v;
				
				//y position
				float w = guiTexture.pixelInset.y  + 15;
				Rect  x = guiTexture.pixelInset;
				x.y = w;
				guiTexture.pixelInset = x;
					
				//width
				float y = guiTexture.pixelInset.width + 95;
				Rect  z = guiTexture.pixelInset;
				z.width = y;
				guiTexture.pixelInset = z;
					
				//height
				float aa = guiTexture.pixelInset.height + 95  ;
				Rect  ab = guiTexture.pixelInset;
				ab.height = aa;
				guiTexture.pixelInset = ab;
			}
		}
		
		//jump button
		if(jumpbutton){
			//x position
			float a = guiTexture.pixelInset.x + jumpX;
			Rect  b = guiTexture.pixelInset;
			b.x = a;
			guiTexture.pixelInset = b;
			
			//y position
			float c = guiTexture.pixelInset.y  + jumpY;
			Rect  d = guiTexture.pixelInset;
			d.y = c;
			guiTexture.pixelInset = d;
			
			//width
			float e = guiTexture.pixelInset.width + jumpH  ;
			Rect  f = guiTexture.pixelInset;
			f.width = e;
			guiTexture.pixelInset = f;
			
			//height
			float h = guiTexture.pixelInset.height + jumpW  ;
			Rect  j = guiTexture.pixelInset;
			j.height = h;
			guiTexture.pixelInset = j;
			
			
			//adjust controls for native resolution--1024
			if(Screen.width == 1024)
			{
				//x position
				float k = guiTexture.pixelInset.x  + 440;
				Rect  l = guiTexture.pixelInset;
				l.x = k;
				guiTexture.pixelInset = l;
				
				//y position
				float m = guiTexture.pixelInset.y  + 140;
				Rect  n = guiTexture.pixelInset;
				n.y = m;
				guiTexture.pixelInset = n;
					
				//width
				float o = guiTexture.pixelInset.width + 20;
				Rect  p = guiTexture.pixelInset;
				p.width = o;
				guiTexture.pixelInset = p;
					
				//height
				float q = guiTexture.pixelInset.height + 20  ;
				Rect  r = guiTexture.pixelInset;
				r.height = q;
				guiTexture.pixelInset = r;
	
			}
			//native res for silly nook
			if(Screen.width == 960)
			{
				//x position
				float s = guiTexture.pixelInset.x  + 325;
				Rect  t = guiTexture.pixelInset;
				t.x = s;
				guiTexture.pixelInset = t;
			
				//y position
				float u = guiTexture.pixelInset.y  + 15;
				Rect  v = guiTexture.pixelInset;
				v.y = u;
				guiTexture.pixelInset = v;
					
				//width
				float w = guiTexture.pixelInset.width + 95;
				Rect  x = guiTexture.pixelInset;
				x.width = w;
				guiTexture.pixelInset = x;
					
				//height
				float y = guiTexture.pixelInset.height + 95  ;
				Rect  z = guiTexture.pixelInset;
				z.height = y;
				guiTexture.pixelInset = z;
			}
		}
		
		//fire button
		if(fireButton){
			//x position
			float a = guiTexture.pixelInset.x + fireX;
			Rect  b = guiTexture.pixelInset;
			b.x = a;
			guiTexture.pixelInset = b;
			
			//y position
			float c = guiTexture.pixelInset.y  + fireY;
			Rect  d = guiTexture.pixelInset;
			d.y = c;
			guiTexture.pixelInset = d;
			
			//width
			float e = guiTexture.pixelInset.width + fireH  ;
			Rect  f = guiTexture.pixelInset;
			f.width = e;
			guiTexture.pixelInset = f;
			
			//height
			float h = guiTexture.pixelInset.height + fireW  ;
			Rect  j = guiTexture.pixelInset;
			j.height = h;
			guiTexture.pixelInset = j;
			
			
			//adjust controls for native resolution--1024
			if(Screen.width == 1024)
			{
				//x position
				float k = guiTexture.pixelInset.x  + 475;
				Rect  l = guiTexture.pixelInset;
				l.x = k;
				guiTexture.pixelInset = l;
				
				//y position
				float m = guiTexture.pixelInset.y  + 160;
				Rect  n = guiTexture.pixelInset;
				n.y = m;
				guiTexture.pixelInset = n;
					
				//width
				float o = guiTexture.pixelInset.width + 20;
				Rect  p = guiTexture.pixelInset;
				p.width = o;
				guiTexture.pixelInset = p;
					
				//height
				float q = guiTexture.pixelInset.height + 20  ;
				Rect  r = guiTexture.pixelInset;
				r.height = q;
				guiTexture.pixelInset = r;
	
			}
			
			//native res for silly nook
			if(Screen.width == 960)
			{
				//x position
				float s = guiTexture.pixelInset.x  + 375;
				Rect  t = guiTexture.pixelInset;
				t.x = s;
				guiTexture.pixelInset = t;
			
				//y position
				float u = guiTexture.pixelInset.y  + 80;
				Rect  v = guiTexture.pixelInset;
				v.y = u;
				guiTexture.pixelInset = v;
					
				//width
				float w = guiTexture.pixelInset.width + 70;
				Rect  x = guiTexture.pixelInset;
				x.width = w;
				guiTexture.pixelInset = x;
					
				//height
				float y = guiTexture.pixelInset.height + 70  ;
				Rect  z = guiTexture.pixelInset;
				z.height = y;
				guiTexture.pixelInset = z;
			}
		}
		
	
		// Captured after all offsets, so code reading these sees the moved and resized inset.
		startingPosition = new Vector2(guiTexture.pixelInset.x, guiTexture.pixelInset.y); // Get and hold the starting position of the guiTexture
		
		// Centre of the final inset. For example, x 10 and width 100 give a centre x of 60.
		startingScreenCenter = new Vector2(guiTexture.pixelInset.x + (guiTexture.pixelInset.width * 0.5f),
		            						guiTexture.pixelInset.y + (guiTexture.pixelInset.height * 0.5f)); // Get and hold the starting position of the Joystick
	
	
	
	}
}
