/*
 * Advances a chain of guide arrows as the player passes points. Each point counts once, through a
 * per-instance latch. The running total is kept on the GameManager singleton and shared by every
 * point. That total, not the identity of the point, picks which arrow is destroyed and which one
 * is shown next.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class rings_collect : MonoBehaviour {



	public GameObject[] arrows ;
	/// <summary>
	/// Per-instance latch, so each point adds to the total at most once, however many colliders
	/// enter it.
	/// </summary>
	private bool once;
	void Start () {
		
		once = false;
		print (GameManager.Instance.rings_collected);
		
		
	}
	
	void coins()
	{

			
	}

	void OnTriggerEnter (Collider other)
	{
	
		// The test is on this object's own tag, not on other's, so any collider entering a point
		// tagged "point" counts.
		if( gameObject.tag == "point" && !once)
		{
			once = true;
			
			// Because the total is shared, hitting points out of order still moves the arrows
			// strictly in sequence.
			GameManager.Instance.rings_collected++;
			print (GameManager.Instance.rings_collected);
			// For a total n from 1 to 25, arrows[n-1] is destroyed and arrows[n] is shown; for
			// example, the third point destroys arrows[2] and shows arrows[3]. Reaching n needs at
			// least n+1 entries in arrows, and totals above 25 change no arrow.
			if (GameManager.Instance.rings_collected == 1)
			{
				
				Destroy (arrows[0]);
				arrows[1].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 2)
			{
				
				Destroy (arrows[1]);
				arrows[2].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 3)
			{
				
				Destroy (arrows[2]);
				arrows[3].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 4)
			{
				
				Destroy (arrows[3]);
				arrows[4].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 5)
			{
				
				Destroy (arrows[4]);
				arrows[5].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 6)
			{
				
				Destroy (arrows[5]);
				arrows[6].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 7)
			{
				
				Destroy (arrows[6]);
				arrows[7].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 8)
			{
				
				Destroy (arrows[7]);
				arrows[8].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 9)
			{
				
				Destroy (arrows[8]);
				arrows[9].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 10)
			{
				
				Destroy (arrows[9]);
				arrows[10].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 11)
			{
				
				Destroy (arrows[10]);
				arrows[11].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 12)
			{
				
				Destroy (arrows[11]);
				arrows[12].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 13)
			{
				
				Destroy (arrows[12]);
				arrows[13].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 14)
			{
				
				Destroy (arrows[13]);
				arrows[14].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 15)
			{
				
				Destroy (arrows[14]);
				arrows[15].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 16)
			{
				
				Destroy (arrows[15]);
				arrows[16].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 17)
			{
				
				Destroy (arrows[16]);
				arrows[17].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 18)
			{
				
				Destroy (arrows[17]);
				arrows[18].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 19)
			{
				
				Destroy (arrows[18]);
				arrows[19].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 20)
			{
				
				Destroy (arrows[19]);
				arrows[20].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 21)
			{
				
				Destroy (arrows[20]);
				arrows[21].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 22)
			{
				
				Destroy (arrows[21]);
				arrows[22].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 23)
			{
				
				Destroy (arrows[22]);
				arrows[23].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 24)
			{
				
				Destroy (arrows[23]);
				arrows[24].SetActive(true);
				
			}
			else if(GameManager.Instance.rings_collected == 25)
			{
				
				Destroy (arrows[24]);
				arrows[25].SetActive(true);
				
			}
			
			
		}
		
	}
	void levelClear(){
	
	}
	void pass(){
		
		// Sets the latch without counting, so later entries into this point are ignored.
		if( !once){
			once = true;
			
			
		}
	}
	void Update () {
		
		
	}



}
