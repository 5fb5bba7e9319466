/*
 * Clones a level-button template into the template's own parent and adds one page-background clone
 * for each page of tileX × tileY buttons. It then lays the buttons out in a grid, page by page,
 * and destroys both templates. Pages run along x, or along y when useYDir is set. When
 * freashPosition is set, Update reapplies the layout every frame once the list is filled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelListMaker : MonoBehaviour {
	public GameObject copyLevel;
	public GameObject pagebg;
	
	public Vector2 positionOffset;

	public bool useYDir;
	public bool autoMaker;
	public bool freashPosition;

	/// <summary>
	/// Buttons per row and rows per page. Their product is the page size used by the layout and by
	/// the page lookups.
	/// </summary>
	public int tileX = 5;  
	public int tileY = 2;   
	public float tileXDistance = 10.0f;
	public float tileYDistance = 10.0f;  
	public float pageDistance = 1280.0f;   
	public int makeNumber = 30;

	List<GameObject> list = new List<GameObject>();

    void Awake()
    {
		if(autoMaker){
    		MakeList(makeNumber);
		}
    }

	public int GetPageCountPer(){
		return tileX * tileY;
	}

	/// <summary>
	/// Integer division runs before CeilToInt. With 10 per page, level 10 gives 9/10 = 0 and level
	/// 11 gives 10/10 = 1.
	/// </summary>
	public int GetLevelPage(int nowlevel){
		return Mathf.CeilToInt(   (nowlevel - 1) / GetPageCountPer()  );
	}

    /// <summary>
    /// The loop is left through the return inside it. At least one button is always made, because
    /// the count is only checked after each clone, so number 0 still yields one button.
    /// </summary>
    public List<GameObject> MakeList(int number){
		list.Clear();

		int page = 0;
		int pagecount =0;
		for(int i = 0 ; i < 1000000 ; i++){
			var newLevelButton = GameObject.Instantiate(copyLevel) as GameObject;
			newLevelButton.transform.SetParent(copyLevel.transform.parent);
			newLevelButton.transform.localScale = copyLevel.transform.localScale;
			
			newLevelButton.name = copyLevel.name + "_" + page;
			list.Add(newLevelButton);

			page++;
    		if(number <= page){ 
				FreashPosition();
				GameObject.Destroy(copyLevel);
				GameObject.Destroy(pagebg);
				return list;
			}

			if(pagebg != null){
				// Adds a background when the button index starts a page. With 10 per page, i = 0
				// gives 1/10 = 0 and creates background 0, and i = 9 gives 10/10 = 1 and creates
				// background 1. The count check above runs first, so exactly 10 buttons return
				// before background 1 is made.
				if((i+1) / (tileX * tileY) == pagecount){
					var newpagebg = GameObject.Instantiate(pagebg) as GameObject;
					newpagebg.transform.parent = pagebg.transform.parent;
					newpagebg.transform.localScale = pagebg.transform.localScale;
					newpagebg.name = pagebg.name + "_" + pagecount;

					if(useYDir){
						newpagebg.GetComponent<RectTransform>().anchoredPosition = new Vector2(0 , pagecount * pageDistance);
					}else{
						newpagebg.GetComponent<RectTransform>().anchoredPosition = new Vector2(pagecount * pageDistance , 0);
					}
					// Moves the background to the front of the sibling list so it draws behind the
					// buttons.
					newpagebg.GetComponent<RectTransform>().SetSiblingIndex(0);
					pagecount++;
				}
			}
		}

		return list;
	}

	/// <summary>
	/// Fills each page row by row, x first, with j as the page index. With 5 × 2 tiles, button 12
	/// lands on page j = 1, row y = 0, column x = 2. It returns as soon as every button is placed.
	/// </summary>
	void FreashPosition(){
		int count = 0;
		for(int j = 0 ; j < 1000000 ; j++){ 
			
			for(int y = 0 ; y < tileY ; y++){ 
				for(int x = 0 ; x < tileX ; x++){ 
					if(useYDir){
						list[count].GetComponent<RectTransform>().anchoredPosition = new Vector2(tileXDistance * x , pageDistance * j + tileYDistance * y) + positionOffset;
					}else{
						list[count].GetComponent<RectTransform>().anchoredPosition = new Vector2(pageDistance * j + tileXDistance * x , tileYDistance * y) + positionOffset;
					}

					count++;
					if(count >= list.Count){
						return;
					}
				}
			}
		}
	}

    // Update is called once per frame
    void Update()
    {
		if(list.Count == 0){
			return;
		}

		if(freashPosition){
			FreashPosition();
		}
    }
}
