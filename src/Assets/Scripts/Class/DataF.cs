/*
 * Base helpers for game scripts: building sprite objects from Resources, moving them, hit testing
 * against a shared raycast array, PlayerPrefs access, sounds and small math. Subclasses reuse the
 * protected scratch fields, so a value holds only until the next helper or loop overwrites it. _so
 * must be assigned before playS, and hit, iH and namePressed before _over or _down.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataF : MonoBehaviour {
	protected int i;
	protected int i2;
	protected int i3;
	protected int i4;
	protected int i5;
	protected int i6;
	protected int iH;
	
	protected int j;
	
	protected float dx;
	protected float dy;
	
	//рандом
	protected float rnd;
	protected float rnd1;
	protected float rnd2;
	protected float rnd3;
	protected float rnd4;
	protected float rnd5;
	protected float rnd6;
	protected float rnd7;
	
	//угол
	protected float ugol;
	
	protected int iRnd1;
	protected int iRnd2;
	protected int iRnd3;
	protected int iRnd4;
	protected int iRnd5;
	protected int iRnd6;
	protected int iRnd7;
	
	protected bool rndBool;
	
	protected string tx;
	
	protected int namePressed;
	
	protected Sounds _so;
	
	protected Music _music;
	
	protected Vector2 vpos1;
	protected Vector2 vpos2;
	
	protected Vector2 pos3;
	
	protected Texture2D tex;
	
	protected Sprite spriteTemp;
	
	protected SpriteRenderer SR;
	
	private Dictionary<string,Sprite> dictSprites=new Dictionary<string, Sprite>();
	
	protected GameObject newSprite;
	protected GameObject ns;
	
	protected RaycastHit2D[] hit;
	
	protected Sprite[] sprites;
	
	//спрайты из атласа-1
	protected GameObject _spO(GameObject obj,string atlasName,string objName,string zone,int layerSort){
		obj=new GameObject();
		obj.AddComponent<SpriteRenderer>();
		
		obj.GetComponent<SpriteRenderer>().sortingLayerName=zone;
		obj.GetComponent<SpriteRenderer>().sortingOrder=layerSort;
		
		_sp (obj,atlasName,objName);
		
		return obj;
	}
	
	//спрайты из изображения
	protected GameObject _spOs(GameObject obj,string spritePath,string zone,int layerSort){
		obj=new GameObject();
		obj.AddComponent<SpriteRenderer>();
		
		obj.GetComponent<SpriteRenderer>().sortingLayerName=zone;
		obj.GetComponent<SpriteRenderer>().sortingOrder=layerSort;
		
		obj.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>(spritePath);
		
		return obj;
	}
	
	//спрайты из атласа-2 (в одной папке)
	//dictSprites - подгрузка из Resources
	protected GameObject _spB(GameObject obj,string atlasName,string objName,string zone,int layerSort){
		obj=new GameObject();
		obj.AddComponent<SpriteRenderer>();
		
		obj.GetComponent<SpriteRenderer>().sortingLayerName=zone;
		obj.GetComponent<SpriteRenderer>().sortingOrder=layerSort;
		
		_sp (obj,atlasName,objName);
		
		obj.AddComponent<ButtonMode>();
		obj.AddComponent<BoxCollider2D>();
		// The collider is sized to the sprite bounds so clicks register over the whole image, and
		// ButtonMode adds the press shrink.
		obj.GetComponent<BoxCollider2D>().size=new Vector2(obj.GetComponent<SpriteRenderer>().sprite.bounds.size.x, obj.GetComponent<SpriteRenderer>().sprite.bounds.size.y);
		
		return obj;
	}
	protected void _sp(GameObject obj,string atlasName,string spriteName){
		// Loads every sprite in the atlas, indexes them by name, takes the requested one and
		// clears the dictionary so each call starts empty; two sprites sharing a name make Add
		// throw, and an unknown spriteName throws KeyNotFoundException.
		sprites=Resources.LoadAll<Sprite>(atlasName);
		
		foreach (Sprite ss in sprites) {
			dictSprites.Add(ss.name,ss);
		}
		
		obj.GetComponent<SpriteRenderer>().sprite=dictSprites[spriteName];
		
		dictSprites.Clear();
	}

	protected void _spM(GameObject obj,string spritePath){
		obj.GetComponent<SpriteMask>().sprite=Resources.Load<Sprite>(spritePath);
	}
	
	protected void _zone(GameObject obj,string zone,int layerSort){
		obj.GetComponent<SpriteRenderer>().sortingLayerName=zone;
		obj.GetComponent<SpriteRenderer>().sortingOrder=layerSort;
	}

	protected void setExactPos(GameObject obj,float dx,float dy){
		obj.transform.position=new Vector2(dx,dy);
	}
	
	/// <summary>
	/// Moves relative to the current world position, unlike setExactPos, which places absolutely;
	/// the Vector2 conversion resets z to 0.
	/// </summary>
	protected void setPos(GameObject obj,float dx,float dy){
		obj.transform.position=new Vector2(obj.transform.position.x+dx,obj.transform.position.y+dy);
	}
	
	//позиция объекта с учетом Canvas
	protected void setLocalPos(GameObject obj,float dx,float dy){
		obj.transform.localPosition=new Vector2(obj.transform.localPosition.x+dx,obj.transform.localPosition.y+dy);
	}

	protected void setLocalExactPos(GameObject obj,float dx,float dy){
		obj.transform.localPosition=new Vector2(dx,dy);
	}
	
	//текст
	protected GameObject _text(string canvas){
		// Instantiates the AnyText prefab under the named canvas; passing false keeps its local
		// layout instead of its world position.
		ns=Instantiate(Resources.Load("main/obj/AnyText")) as GameObject;
		ns.transform.SetParent(GameObject.Find(canvas).transform,false);
		
		return ns;
	}
	
	//зеркалирование
	protected void _scale(GameObject obj){
		// Negates only x, so calling it twice restores the original facing.
		obj.transform.localScale=new Vector3((-1)*obj.transform.localScale.x,obj.transform.localScale.y,obj.transform.localScale.z);
	}
	
	public void addButton(GameObject obj){
		obj.AddComponent<ButtonMode>();
		obj.AddComponent<BoxCollider2D>();
		obj.GetComponent<BoxCollider2D>().size=new Vector2(obj.GetComponent<SpriteRenderer>().sprite.bounds.size.x, obj.GetComponent<SpriteRenderer>().sprite.bounds.size.y);
	}
	
	//проверка на нажатия по объекту
	protected bool _over(GameObject obj){
		// True only when the current hit iH is this object and it is also the object recorded as
		// pressed, so press and release landed on the same object.
		if (hit[iH].transform.GetInstanceID() == obj.transform.GetInstanceID() && namePressed==obj.transform.GetInstanceID()) {
			return true;
		}
		
		return false;
	}

	//проверка на нажатия по объекту
	protected bool _down(GameObject obj){
		if (hit[iH].transform.GetInstanceID() == obj.transform.GetInstanceID()) {
			return true;
		}
		
		return false;
	}
	
	//получаем сохраненную переменную
	protected int saved(string n){
		return PlayerPrefs.GetInt(n);
	}
	
	//сохраняем переменную
	protected void keep(string n, int d){
		PlayerPrefs.SetInt(n,d);
	}

	//отправляем на воспроизведение звук
	protected void playS(string n){
		_so.so(n);
	}
	
	//рандом
	protected int _rnd(int n){
		// Floors Random.value times n; for example 0.5 with n 120 gives 60.
		return Mathf.FloorToInt(Random.value*n);
	}
	
	//удобство отладки
	public void trace(object n){
		Debug.Log(n);
	}
	
	protected string getN(int n){
		// Pads one- and two-digit numbers to four characters: 7 gives 0007 and 12 gives 0012.
		if (n<10) {
			return "000"+n;
		} else {
			return "00"+n;
		}
	}
	
	public float got_vracenie(float x1,float y1,float x2,float y2){
		dx=x1-x2;
		dy=y1-y2;
		
		// Atan2 takes dx first, so the angle is measured from the +y axis; the return converts
		// radians to degrees and flips the sign, e.g. points (1,0) and (0,0) give atan2(1,0)=π/2
		// and -90.
		ugol=Mathf.Atan2(dx,dy);
		
		return ugol*360/(-2*Mathf.PI);
	}
}
