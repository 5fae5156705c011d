/*
 * Fills a progress bar while the player stays within 2 units of this point and faces within 8
 * degrees of its yaw. When the bar is full, Update freezes the player's rigidbody, disables itself
 * and branches on GameManager's current level. Level 1 shows the win dialog at once. Other levels
 * hide the controls, move the bike, switch to a cutscene camera and start a chain of wait methods
 * by name with Invoke. On levels 6 to 8, GameManager's a counts which stop has been reached:
 * earlier stops restore play and raise a, and the last stop leads to the win dialog.
 */
using UnityEngine;

public class checkDistance : MonoBehaviour
{

    /// <summary>
    /// Inspector references: bar and filling make up the progress bar, brake, left, race and right
    /// are scaled to zero during a cutscene and back to one afterwards, and the camer, person and
    /// point objects are switched per level.
    /// </summary>
    public GameObject bar, filling, player, gamePlayScript, race, brake, left, right, camer, person, map, bike, camer1, camer2,person1,camer3,camer4,point,arrow,point1,camer5,person2;
    /// <summary>
    /// camers needs at least five entries and pointsss at least four, because the level 7 and 8
    /// branches and the resume methods index them directly.
    /// </summary>
    public GameObject[] camers,arrows,points,pointsss;
    /// <summary>
    /// Fill rate: each step adds speed times Time.deltaTime to increse, so the default 3 gives 0.05
    /// per frame at 60 frames per second.
    /// </summary>
    public float speed = 3f;

    /// <summary>
    /// increse holds the fill progress and goes back to 0 whenever the bar hides; increse2 is reset
    /// at the same points.
    /// </summary>
    private float increse, increse2;
    private float xDist;
    private float distance;
    bool check;
    /// <summary>
    /// Signed yaw difference in degrees between the player and this point, recomputed every frame.
    /// </summary>
    float y_euler;


    /// <summary>
    /// Sets check only when the current level is 6, 7 or 8 and GameManager's a is already 1;
    /// writing 1 back to a leaves its value unchanged.
    /// </summary>
    void Start()
    {
        check = false;
        
        if (GameManager.Instance.i_CurrentLevel == 6 && GameManager.Instance.a == 1)
        {
            GameManager.Instance.a = 1;
            check = true;
        }

        if (GameManager.Instance.i_CurrentLevel == 7 && GameManager.Instance.a == 1 )
        {
            GameManager.Instance.a = 1;
            check = true;
        }

        if (GameManager.Instance.i_CurrentLevel == 8 && GameManager.Instance.a == 1)
        {
            GameManager.Instance.a = 1;
            check = true;
        }
    }
    
    /// <summary>
    /// Between 2 and 3 units neither distance branch runs, so the bar and increse keep the values
    /// they had on the last frame.
    /// </summary>
    void Update()
    {
        // Distance is never negative, so the -2 lower bound below always passes and the real test
        // is distance <= 2.
        distance = Vector3.Distance(player.transform.position, this.gameObject.transform.position);
        // The difference of two 0..360 angles is wrapped to -180..180, so 359 against 1 gives -2.
        y_euler = (player.transform.eulerAngles.y - this.gameObject.transform.eulerAngles.y + 540f) % 360f - 180f;

        // At 3 units or more the bar hides and progress restarts from zero, so leaving and coming
        // back starts the count over.
        if (distance >= 3f)
        {
            bar.SetActive(false);
            
            increse = 0;
            increse2 = 0;
        }

        if (distance >= -2f && distance <= 2f)
        {
          
            bar.SetActive(true);
            // Below 0.5 an extra step is added each frame and the unhalved value is written first;
            // when the player is aligned, the write below replaces it in the same frame, so this
            // only speeds up the early fill.
            if (increse < 0.5f)
            {
                filling.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, 1, increse += Time.deltaTime * speed);
            }

            // The shown height is increse halved, so a full bar needs increse to reach 2. At 60
            // frames per second with speed 3, the first 5 frames add 0.1 each to reach 0.5, then
            // 30 more frames add 0.05 each, about 35 frames or 0.58 seconds.
            if (y_euler >= -8f && y_euler <= 8f)
            {
                bar.SetActive(true);
                filling.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, 1, (increse += Time.deltaTime * speed) / 2);
            }
            else
            {
                // Turning away hides the bar and drops all progress at once, so the heading must
                // be held for the whole fill.
                bar.SetActive(false);
                
                increse = 0;
                increse2 = 0;

            }

            if (bar.activeSelf)
            {
                // The height is read back from the sprite, so this test sees the halved value;
                // changing the halving changes how long the fill takes.
                if (filling.GetComponent<tk2dClippedSprite>().ClipRect.height >= 1f)
                {
                    
                    // Freezing physics holds the player still; only the level 6 to 8 resume
                    // methods set isKinematic back to false.
                    player.GetComponent<Rigidbody>().isKinematic = true;
                    // The stop is done once: its wait methods, run by Invoke, carry it on.
                    enabled = false;

                    if (GameManager.Instance.i_CurrentLevel == 1)
                    {
						bar.SetActive (false);
						// The win is skipped when gameover, time or pause is set, and it is not
						// retried because this component is already disabled.
						if (GameManager.Instance.gameover || GameManager.Instance.time || GameManager.Instance.pause) 
						{

						}
						else 
						{
							GameManager.Instance.gamewin = true;
							GameObject.Find("GamePlay").GetComponent<GameController>().ShowLevelCompleteDialog();
						}


                    }
                    else if (GameManager.Instance.i_CurrentLevel == 2)
                    {
                        // Each cutscene branch hides the level object, the bar and the map,
                        // shrinks the four controls to zero, turns on its camera, blocks the pause
                        // button and plays a named walk animation.
                        GameManager.Instance.go_Level2.SetActive(false);
                        bar.SetActive(false);
                        map.SetActive(false);
                        brake.transform.localScale = Vector3.zero;
                        left.transform.localScale = Vector3.zero;
                        race.transform.localScale = Vector3.zero;
                        right.transform.localScale = Vector3.zero;
                        camer.SetActive(true);
                        // GameObject.Find matches an exact name and only finds active objects, so
                        // renaming or deactivating PauseBtn or an animation object makes these
                        // lines throw.
                        GameObject.Find("PauseBtn").GetComponent<tk2dButton>().enabled = false;
                        GameObject.Find("Walk Animation").GetComponent<Animation>().Play();
                        // Invoke looks the method up by its name string, so the compiler does not
                        // catch a renamed wait method, and the chain stops at that step.
                        Invoke("wait", 3.5f);


                    }
                    else if (GameManager.Instance.i_CurrentLevel == 3)
                    {
                        GameManager.Instance.go_Level3.SetActive(false);
                        person.SetActive(false);
                        bar.SetActive(false);
                        map.SetActive(false);
                        brake.transform.localScale = Vector3.zero;
                        left.transform.localScale = Vector3.zero;
                        race.transform.localScale = Vector3.zero;
                        right.transform.localScale = Vector3.zero;
                        // The bike pose is hard-coded in local space for each level, so moving the
                        // bike's parent moves these targets too.
                        bike.transform.localPosition = new Vector3(276f, -61.8f, 228.1f);
                        bike.transform.localRotation = Quaternion.Euler(0f, -90f, 0f);
                        camer1.SetActive(true);
                        GameObject.Find("PauseBtn").GetComponent<tk2dButton>().enabled = false;
                        GameObject.Find("Walk Animation1").GetComponent<Animation>().Play();
                        Invoke("wait2", 3f);

                    }
                    else if (GameManager.Instance.i_CurrentLevel == 4)
                    {
                        GameManager.Instance.go_Level4.SetActive(false);
                        bar.SetActive(false);
                        map.SetActive(false);
                        brake.transform.localScale = Vector3.zero;
                        left.transform.localScale = Vector3.zero;
                        race.transform.localScale = Vector3.zero;
                        right.transform.localScale = Vector3.zero;
                        bike.transform.localPosition = new Vector3(-445.92f, -61.8f, 228f);
                        bike.transform.localRotation = Quaternion.Euler(0f, -90f, 0f);
                        camer2.SetActive(true);
                        GameObject.Find("PauseBtn").GetComponent<tk2dButton>().enabled = false;
                        GameObject.Find("Walk Animation2").GetComponent<Animation>().Play();
                        Invoke("wait3", 3f);
                    }
                    else if (GameManager.Instance.i_CurrentLevel == 5)
                    {
                        GameManager.Instance.go_Level5.SetActive(false);
                        bar.SetActive(false);
                        map.SetActive(false);
                        brake.transform.localScale = Vector3.zero;
                        left.transform.localScale = Vector3.zero;
                        race.transform.localScale = Vector3.zero;
                        right.transform.localScale = Vector3.zero;
                        bike.transform.localPosition = new Vector3(245.8f, -61.8f, 862.72f);
                        bike.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
                        person1.SetActive(false);
                        camer3.SetActive(true);
                        GameObject.Find("PauseBtn").GetComponent<tk2dButton>().enabled = false;
                        GameObject.Find("Walk Animation3").GetComponent<Animation>().Play();
                        Invoke("wait4", 3f);
                    }
                    else if (GameManager.Instance.i_CurrentLevel == 6)
                    {
                        // Logs GameManager's i to the console; the value does not affect which
                        // branch runs.
                        print(GameManager.Instance.i);
                        // a selects the stop within the level: 1 is the first stop, which resumes
                        // play, and any other value is the final stop, which ends in the win
                        // dialog.
                        if (GameManager.Instance.a == 1)
                        {
                            GameManager.Instance.go_Level6.SetActive(false);
                            bar.SetActive(false);
                            map.SetActive(false);
                            brake.transform.localScale = Vector3.zero;
                            left.transform.localScale = Vector3.zero;
                            race.transform.localScale = Vector3.zero;
                            right.transform.localScale = Vector3.zero;
                            bike.transform.localPosition = new Vector3(-268.88f, -61.8f, 674.2f);
                            bike.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
                            camer4.SetActive(true);
                            GameObject.Find("PauseBtn").GetComponent<tk2dButton>().enabled = false;
                            GameObject.Find("Walk Animation4").GetComponent<Animation>().Play();
                            // wait5 runs 3 seconds later and then wait51 after a further 0.5
                            // seconds, leaving a at 2.
                            Invoke("wait5", 3f);


                        }
                        else
                        {
                            GameManager.Instance.go_Level6.SetActive(false);
                            bar.SetActive(false);
                            map.SetActive(false);
                            brake.transform.localScale = Vector3.zero;
                            left.transform.localScale = Vector3.zero;
                            race.transform.localScale = Vector3.zero;
                            right.transform.localScale = Vector3.zero;
                            bike.transform.localPosition = new Vector3(285.57f, -61.8f, 848.34f);
                            bike.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
                            person.SetActive(false);
                            person1.SetActive(false);
                            camer5.SetActive(true);
                            GameObject.Find("PauseBtn").GetComponent<tk2dButton>().enabled = false;
                            GameObject.Find("Walk Animation5").GetComponent<Animation>().Play();
                            Invoke("wait6", 3f);

                        }


                    }
                    else if (GameManager.Instance.i_CurrentLevel == 7)
                    {
                        print(GameManager.Instance.i);
                        if (GameManager.Instance.a == 1)
                        {
                            GameManager.Instance.go_Level7.SetActive(false);
                            bar.SetActive(false);
                            map.SetActive(false);
                            brake.transform.localScale = Vector3.zero;
                            left.transform.localScale = Vector3.zero;
                            race.transform.localScale = Vector3.zero;
                            right.transform.localScale = Vector3.zero;
                            bike.transform.localPosition = new Vector3(227.31f, -61.8f, 1480f);
                            bike.transform.localRotation = Quaternion.Euler(0f, -90f, 0f);
                            camers[0].SetActive(true);
                            GameObject.Find("PauseBtn").GetComponent<tk2dButton>().enabled = false;
                            GameObject.Find("Walk Animation6").GetComponent<Animation>().Play();
                            Invoke("wait7", 3f);

                        }
                        else
                        {
                            GameManager.Instance.go_Level7.SetActive(false);
                            bar.SetActive(false);
                            map.SetActive(false);
                            brake.transform.localScale = Vector3.zero;
                            left.transform.localScale = Vector3.zero;
                            race.transform.localScale = Vector3.zero;
                            right.transform.localScale = Vector3.zero;
                            bike.transform.localPosition = new Vector3(-29.12f, -61.8f, 820.5f);
                            bike.transform.localRotation = Quaternion.Euler(0f, -180f, 0f);
                            person2.SetActive(false);
                            camers[1].SetActive(true);
                            GameObject.Find("PauseBtn").GetComponent<tk2dButton>().enabled = false;
                            GameObject.Find("Walk Animation7").GetComponent<Animation>().Play();
                            // Uses wait6, the plain win check, for the final level 7 stop.
                            Invoke("wait6", 3f);

                        }


                    }
                    else if (GameManager.Instance.i_CurrentLevel == 8)
                    {
                        print(GameManager.Instance.i);
                        // Level 8 has three stops: a of 1 and a of 2 each resume play and raise a,
                        // and any other value, reached as 3 after wait812, ends the level through
                        // wait2.
                        if (GameManager.Instance.a == 1)
                        {
                            GameManager.Instance.go_Level8.SetActive(false);
                            bar.SetActive(false);
                            map.SetActive(false);
                            brake.transform.localScale = Vector3.zero;
                            left.transform.localScale = Vector3.zero;
                            race.transform.localScale = Vector3.zero;
                            right.transform.localScale = Vector3.zero;
                            bike.transform.localPosition = new Vector3(168.5f, -61.8f, 598f);
                            bike.transform.localRotation = Quaternion.Euler(0f, -180f, 0f);
                            camers[2].SetActive(true);
                            GameObject.Find("PauseBtn").GetComponent<tk2dButton>().enabled = false;
                            GameObject.Find("Walk Animation8").GetComponent<Animation>().Play();
                            Invoke("wait8", 3f);
                        }else  if (GameManager.Instance.a == 2)
                        {
                            GameManager.Instance.go_Level8.SetActive(false);
                            bar.SetActive(false);
                            map.SetActive(false);
                            brake.transform.localScale = Vector3.zero;
                            left.transform.localScale = Vector3.zero;
                            race.transform.localScale = Vector3.zero;
                            right.transform.localScale = Vector3.zero;
                            bike.transform.localPosition = new Vector3(-338.6f, -61.8f, 441f);
                            bike.transform.localRotation = Quaternion.Euler(0f, -180f, 0f);
                            person1.SetActive(false);
                            camers[3].SetActive(true);
                            GameObject.Find("PauseBtn").GetComponent<tk2dButton>().enabled = false;
                            GameObject.Find("Walk Animation81").GetComponent<Animation>().Play();
                            Invoke("wait81", 3f);
                        }
                        else
                        {
                            GameManager.Instance.go_Level8.SetActive(false);
                            bar.SetActive(false);
                            map.SetActive(false);
                            brake.transform.localScale = Vector3.zero;
                            left.transform.localScale = Vector3.zero;
                            race.transform.localScale = Vector3.zero;
                            right.transform.localScale = Vector3.zero;
                            bike.transform.localPosition = new Vector3(-512.4f, -61.8f, 363.5f);
                            bike.transform.localRotation = Quaternion.Euler(0f, -90f, 0f);
                            person.SetActive(false);
                            camers[4].SetActive(true);
                            GameObject.Find("PauseBtn").GetComponent<tk2dButton>().enabled = false;
                            GameObject.Find("Walk Animation82").GetComponent<Animation>().Play();
                            // wait2 is the same win check as wait4 and wait6, run here after 2
                            // seconds.
                            Invoke("wait2", 2f);

                        }
                    }
                }
            }
            else
            {
                bar.SetActive(false);
               
                increse = 0;
                increse2 = 0;
            }
        }
    }

  

    /// <summary>
    /// Shows an ad through TsAdsManager.ShowChartboost.
    /// </summary>
    private void showChart()
    {
       
        TsAdsManager.ShowChartboost();
    }

    /// <summary>
    /// Second step of level 2: swaps the cutscene camera for person, then runs the win check 0.05
    /// seconds later.
    /// </summary>
    public void wait() {
        camer.SetActive(false);
        person.SetActive(true);
        Invoke("wait1", 0.05f);
    }

	/// <summary>
	/// Win check: sets gamewin and opens the level complete dialog through the GamePlay object's
	/// GameController, but only when gameover, time and pause are all false.
	/// </summary>
	public void wait1() {
		if (GameManager.Instance.gameover || GameManager.Instance.time || GameManager.Instance.pause) 
		{

		}
		else 
		{
			GameManager.Instance.gamewin = true;
			GameObject.Find("GamePlay").GetComponent<GameController>().ShowLevelCompleteDialog();
		}
}

    /// <summary>
    /// Same win check as wait1; it ends level 3 and the final level 8 stop.
    /// </summary>
    public void wait2()
    {
		if (GameManager.Instance.gameover || GameManager.Instance.time || GameManager.Instance.pause) 
		{

		}
		else 
		{
			GameManager.Instance.gamewin = true;
			GameObject.Find("GamePlay").GetComponent<GameController>().ShowLevelCompleteDialog();
		}
    }
    /// <summary>
    /// Level 4 after the walk animation: shows person1, turns off camer2 and waits 0.5 seconds
    /// before the win check.
    /// </summary>
    public void wait3()
    {
        person1.SetActive(true);
        camer2.SetActive(false);
        Invoke("wait31", 0.5f);
    }

    /// <summary>
    /// Same win check as wait1, run last for level 4.
    /// </summary>
    public void wait31()
    {
		if (GameManager.Instance.gameover || GameManager.Instance.time || GameManager.Instance.pause) 
		{

		}
		else 
		{
			GameManager.Instance.gamewin = true;
			GameObject.Find("GamePlay").GetComponent<GameController>().ShowLevelCompleteDialog();
		}
    }
    /// <summary>
    /// Same win check as wait1, run for level 5.
    /// </summary>
    public void wait4()
    {
		if (GameManager.Instance.gameover || GameManager.Instance.time || GameManager.Instance.pause) 
		{

		}
		else 
		{
			GameManager.Instance.gamewin = true;
			GameObject.Find("GamePlay").GetComponent<GameController>().ShowLevelCompleteDialog();
		}
    }
    /// <summary>
    /// First level 6 stop after its animation: turns off camer4, brings back both persons and
    /// resumes play 0.5 seconds later.
    /// </summary>
    public void wait5()
    {
        camer4.SetActive(false);
        person1.SetActive(true);
        person.SetActive(true);
        Invoke("wait51", 0.5f);
    }

    /// <summary>
    /// Resumes level 6: reactivates the level object, destroys this stop's point, sets the controls
    /// to scale one rather than any saved scale, unfreezes the player and re-enables pause. Setting
    /// a to 2 sends the next full bar to the final-stop branch, and pointsss[0] is shown as the
    /// next target.
    /// </summary>
    public void wait51()
    {
        GameManager.Instance.go_Level6.SetActive(true);
        Destroy(point);
        brake.transform.localScale = Vector3.one;
        left.transform.localScale = Vector3.one;
        race.transform.localScale = Vector3.one;
        right.transform.localScale = Vector3.one;
        GameObject.Find("PauseBtn").GetComponent<tk2dButton>().enabled = true;
        player.GetComponent<Rigidbody>().isKinematic = false;
        GameManager.Instance.a = 2;
        pointsss[0].SetActive(true);
    }
    /// <summary>
    /// Same win check as wait1, shared by the final stops of levels 6 and 7.
    /// </summary>
    public void wait6()
    {
		if (GameManager.Instance.gameover || GameManager.Instance.time || GameManager.Instance.pause) 
		{

		}
		else 
		{
			GameManager.Instance.gamewin = true;
			GameObject.Find("GamePlay").GetComponent<GameController>().ShowLevelCompleteDialog();
		}
    }
    /// <summary>
    /// First level 7 stop: hides camers[0], shows person2 and resumes play after 0.5 seconds.
    /// </summary>
    public void wait7()

    {
        camers[0].SetActive(false);
        person2.SetActive(true);
        Invoke("wait711", 0.5f);
    }

    /// <summary>
    /// Resumes level 7 in the same way as wait51, destroying points[0], setting a to 2 and showing
    /// pointsss[1].
    /// </summary>
    public void wait711()
    {
        GameManager.Instance.go_Level7.SetActive(true);
        Destroy(points[0]);
        brake.transform.localScale = Vector3.one;
        left.transform.localScale = Vector3.one;
        race.transform.localScale = Vector3.one;
        right.transform.localScale = Vector3.one;
        GameObject.Find("PauseBtn").GetComponent<tk2dButton>().enabled = true;
        player.GetComponent<Rigidbody>().isKinematic = false;
        GameManager.Instance.a = 2;
        pointsss[1].SetActive(true);
    }
    /// <summary>
    /// First level 8 stop: hides camers[2], shows both persons and resumes through wait811.
    /// </summary>
    public void wait8()
    {
        camers[2].SetActive(false);

        person1.SetActive(true);
        person.SetActive(true);
        Invoke("wait811", 0.5f);
    }

    /// <summary>
    /// Second level 8 stop: only hides camers[3] before resuming through wait812.
    /// </summary>
    public void wait81()

    {
        camers[3].SetActive(false);
        
        Invoke("wait812", 0.5f);
    }

    /// <summary>
    /// Resumes after the first level 8 stop with a set to 2 and pointsss[2] shown.
    /// </summary>
    public void wait811()
    {
        GameManager.Instance.go_Level8.SetActive(true);
        Destroy(points[0]);
        brake.transform.localScale = Vector3.one;
        left.transform.localScale = Vector3.one;
        race.transform.localScale = Vector3.one;
        right.transform.localScale = Vector3.one;
        player.GetComponent<Rigidbody>().isKinematic = false;
        GameObject.Find("PauseBtn").GetComponent<tk2dButton>().enabled = true;
        GameManager.Instance.a = 2;
        pointsss[2].SetActive(true);
    }

    /// <summary>
    /// Resumes after the second level 8 stop and sets a to 3, so the next full bar takes the last
    /// level 8 branch; shows pointsss[3].
    /// </summary>
    public void wait812()
    {
        GameManager.Instance.go_Level8.SetActive(true);
        Destroy(points[0]);
        brake.transform.localScale = Vector3.one;
        left.transform.localScale = Vector3.one;
        race.transform.localScale = Vector3.one;
        right.transform.localScale = Vector3.one;
        player.GetComponent<Rigidbody>().isKinematic = false;
        GameObject.Find("PauseBtn").GetComponent<tk2dButton>().enabled = true;
        GameManager.Instance.a = 3;
        pointsss[3].SetActive(true);
    }
}
