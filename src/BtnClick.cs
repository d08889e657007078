/*
 * Turns a mouse or touch press and release on a 2D collider into a button click, broadcast through
 * the static OnBtnClick event with the button's GameObject. A press on a collider whose parent has
 * the right tag and an Animator marks that parent as pressed. The click fires only if the release
 * lands on the same parent. Each frame the script also pins four corner objects to the screen
 * corners.
 */
using UnityEngine;

public class BtnClick : MonoBehaviour
{
	public delegate void OnBtnClickEventHandler(GameObject _button);
	public static event OnBtnClickEventHandler OnBtnClick;
	
    GameObject pritisnutoDugme;
    Animator anim;
	/// <summary>
	/// Static, so one flag is shared by every instance. While it is true only parents tagged
	/// buttonMeni respond; otherwise only those tagged button respond.
	/// </summary>
	public static bool bMeni = false;
	
	GameObject LevoGore;
	GameObject LevoDole;
	GameObject DesnoGore;
	GameObject DesnoDole;
	
	void Start()
	{
		InitStartPos();
	}
	
	/// <summary>
	/// Looked up by name once. Any that are missing stay null, and StartPos skips them.
	/// </summary>
	void InitStartPos(){
		LevoGore = GameObject.Find("LevoGore");
		LevoDole = GameObject.Find("LevoDole");
		DesnoGore = GameObject.Find("DesnoGore");
		DesnoDole = GameObject.Find("DesnoDole");
		
	}
	void StartPos(){
		if(LevoGore!=null){
			// Viewport (0,1) is the top-left of the screen, and z 10 places the point 10 units in
			// front of the camera.
			LevoGore.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0,1,10));
		}
		if(LevoDole!=null){
			LevoDole.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0,0,10));
		}
		if(DesnoDole!=null){
			DesnoDole.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(1,0,10));
		}		
		if(DesnoGore!=null){
			DesnoGore.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(1,1,10));
		}
	}

    void Update()
    {
		StartPos();

        // Input is ignored entirely while nothing subscribes to the event.
        if (OnBtnClick != null)
        {
            if (Input.GetMouseButtonDown(0))
            {
				Vector2 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Collider2D hit = Physics2D.OverlapPoint(worldPoint);
                if (!bMeni)
                {
                    if (hit != null && hit.transform.parent != null && hit.transform.parent.tag == "button")
                    {
                        anim = hit.transform.parent.gameObject.GetComponent<Animator>();
                        if (anim != null)
                        {
                            anim.SetBool("bBtnDown", true);
                            pritisnutoDugme = hit.transform.parent.gameObject;
                        }
                    }
                }
				else
				{	
					 if (hit != null && hit.transform.parent != null && hit.transform.parent.tag == "buttonMeni")
                    {
                        anim = hit.transform.parent.gameObject.GetComponent<Animator>();
                        if (anim != null)
                        {
                            anim.SetBool("bBtnDown", true);
                            pritisnutoDugme = hit.transform.parent.gameObject;
                        }
                    }
				}                
            }
            if (Input.GetMouseButtonUp(0))
            {
                if (pritisnutoDugme != null)
                {
                    anim = pritisnutoDugme.GetComponent<Animator>();
                    if (anim != null)
                    {
                        anim.SetBool("bBtnDown", false);
						Vector2 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        Collider2D hit = Physics2D.OverlapPoint(worldPoint);
                        // Comparing the parent under the release point with the pressed one
                        // cancels the click when the pointer was dragged off the button before
                        // release.
                        if (hit != null && hit.transform.parent != null && hit.transform.parent.gameObject == pritisnutoDugme)
                        {
                            OnBtnClick(pritisnutoDugme);
                        }
                    }
                    // Cleared on every release, whether or not it clicked, so the next press
                    // starts fresh.
                    pritisnutoDugme = null;
                }
            }
        }
    }
}
