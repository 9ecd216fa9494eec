/*
 * Runs one round: Start spawns the hero, cow and mate, pools poop piles and floating texts, and
 * sets speeds, and Update then drives everything each frame. Flags pick the phase: cowStart walks
 * the hero in, game runs speed, throw, cow-poop and scrolling logic while mouseMove reads taps,
 * and endF plays defeat and the result screen. Timings are frame counters, and pauseForADS freezes
 * every phase.
 */
using UnityEngine;

public class Game : DataGame {
	//===============================
	private void Start(){
		addObj ();

		ns=Instantiate(Resources.Load("obj/EndTable")) as GameObject;
		_table=ns.GetComponent<ButtonTable>();
		_table.init();

		// The very first game waits 30 frames before the intro walk and later ones wait 5;
		// firstGame is then marked 2.
		if (saved ("firstGame") != 2) {
			timeStart=30;

			keep("firstGame",2);
		} else {
			timeStart=5;
		}
		// Relies on AdsGame.Start having already renamed its object to gameAds.
		_ads = GameObject.Find("gameAds").GetComponent<AdsGame> ();
		_ads.setLINK( gameObject.GetComponent<Game>() );

		_cam=Camera.main;

		GameObject.Find("scoreText").GetComponent<RectTransform>().position=new Vector2(Main.rCornerX-3.07f,4.95f);
		
		GameObject.Find("grammTx").GetComponent<RectTransform>().position=new Vector2(Main.rCornerX-3.07f,4.45f);
		score=GameObject.Find("scoreText").GetComponent<UnityEngine.UI.Text>();
		score.text=string.Empty;
		
		//bg
		bg1Side=-23;
		// For each layer, Side is the x at which the leading tile wraps, Dist is the spacing
		// between its two tiles and Y is its fixed height.
		bg1Dist=22.4f;
		bg1Y=-4.105f;
		
		bg2Side=-31;
		bg2Dist=35.787f;
		bg2Y=-0.458f;
		
		bg3Side=-24;
		bg3Dist=24.17f;
		bg3Y=0.15f;

		posCowKick=1.47f;
		//
		i = 1;
		// Pools ten piles: five of type 1, three of type 2 and two of type 3; addPoop only reuses
		// a free pile of the requested type.
		while (i <= 5) {
			ns=Instantiate(Resources.Load("obj/Poop")) as GameObject;
			arrPoop.Add(ns.GetComponent<Poop>());
			ns.GetComponent<Poop>().type=1;
			
			i++;
		}
		i = 1;
		while (i <= 3) {
			ns=Instantiate(Resources.Load("obj/Poop2")) as GameObject;
			arrPoop.Add(ns.GetComponent<Poop>());
			ns.GetComponent<Poop>().type=2;
			
			i++;
		}
		i = 1;
		while (i <= 2) {
			ns=Instantiate(Resources.Load("obj/Poop3")) as GameObject;
			arrPoop.Add(ns.GetComponent<Poop>());
			ns.GetComponent<Poop>().type=3;
			
			i++;
		}

		i = 1;
		while (i <= 5) {
			ns=Instantiate(Resources.Load("obj/TextM")) as GameObject;
			arrText.Add(ns.GetComponent<TextMove>());
			
			i++;
		}

		poopTime=40;
		goMode=false;
		
		newChangeSpeed=10;
		fillSpeed ();
		
		mySpeed=0.25f;
		speed=0.2f;
		speedHero=mySpeed;
		
		_so = GameObject.Find("SFX").GetComponent<Sounds>();
		_music = GameObject.Find("Music").GetComponent<Music>();
		
		_music.musicStart("musicNature");

		googleS = GameObject.Find("servicesGoogle").GetComponent<GoogleS> ();
	}

	//двигаем игру
	private void game(){
		//изменение скорости коровы
		if (!goMode) {
			// Draws a target speed from arrSpeed without replacement and refills the list once it
			// empties, so every value of a fill is used before any repeats.
			if (needChangeSpeed) {
				needChangeSpeed=false;
			
				iRnd1=_rnd(arrSpeed.Count);
				newSpeed=arrSpeed[iRnd1];
			
				arrSpeed.RemoveAt(iRnd1);
			
				if (arrSpeed.Count == 0) {
					fillSpeed ();
				}
			
			
				// An equal target means no ramp; otherwise speed steps 0.003 per frame toward it,
				// e.g. going from 0.2 to 0.3 passes 0.3 on the 34th frame and is clamped.
				if (newSpeed == mySpeed) {
					goMode=false;
				} else {
					goMode=true;
				
					if (newSpeed > mySpeed) {
						goModeUp=true;
						targetSpeedAcp=+0.003f;
					} else {
						goModeUp=false;
						targetSpeedAcp=-0.003f;
					}
				
					mySpeed=newSpeed;
				
					targetSpeed=mySpeed;
				}
			}
		} else {
			speed+=targetSpeedAcp;
			
			// Overshooting in the ramp direction clamps to the target and ends goMode, which also
			// lets the next speed change and the cow's poop wait proceed.
			if ((speed>targetSpeed && goModeUp)||(speed<targetSpeed && !goModeUp)) {
				speed=targetSpeed;
				goMode=false;
				newChangeSpeed=50+_rnd(120);
			}
		}
		
		cow.setSpeed(0.6f+(speed-SPEED_MIN)*2);
		//==========
		
		if ((reduceSpeedTime+=1)>1) {
			if (speedHero>0) {
				speedHero-=0.01f;
				
				if (speedHero<0) {
					speedHero=0;
				}
			}
			
			reduceSpeedTime=0;
		}
		
		// Outside -6..6 the hero speed is forced so that speedD becomes -SPEED_MIN on the left and
		// +SPEED_MIN on the right.
		if (hero.transform.position.x<-6) {
			speedHero=speed+SPEED_MIN;
		} else if (hero.transform.position.x>6) {
			speedHero=speed-SPEED_MIN;
		}

		speedD=speed-speedHero;
		
		//попытка сделать рабочую иллюзию скорости на Hero
		//по значению speed - коррекция иллюзии через speedHero
		hero.go(speedD);
		mate.go(hero.transform.position.x);

		if (throwMode) {
			// On the first frame of a throw the held count moves into poopN and the flight starts;
			// with nothing held the throw is only the animation.
			if (statusThrow) {
				if (hero.poop>0) {
					poopN=hero.poop;
					
					hero.removePoop();
					
					hero.throwPoop();
					
					toThrowMode=true;
				}
				statusThrow=false;
			}

			if (hero.getNtime()>=1) {
				hero.setAn(1);

				throwMode=false;
			}
		}
		
		if (toThrowMode) {
			// If the flight ends without a catch, a double pile drops behind the hero and each
			// thrown poop costs one HP; a catch needs flight time between 0.7 and 0.8 and the mate
			// closer than 3.8.
			if (hero.getNtime2()>=1) {
				hero.removeThrowPoop();
				
				toThrowMode=false;
				
				addPoop(hero.skin.transform.position.x-3.5f,hero.skin.transform.position.y-0.696f-0.26f,2);
				while (poopN>0) {
					poopN--;
					removeHP();
				}
				
				_so.so("fail");
				
				addText(2,hero.skin.transform.position.x-4,hero.skin.transform.position.y-0.9f);
			} else if (hero.getNtime2()>=0.7f && hero.getNtime2()<=0.8f && mate.dist<3.8f) {
				hero.removeThrowPoop();

				toThrowMode=false;

				addScore();
				
				mate.addPoop();
				
				addText(1,mate.skin.transform.position.x+0.5f,mate.skin.transform.position.y);
				
				_so.so("yeah");
			}
		}
		
		mate.doAction();
		
		//изменение хлопаний в игре
		if (poopStatus==1) {
			// Cow cycle: in status 1 the wait counts down only while no speed ramp runs, status 2
			// raises the tail and waits 40 to 99 frames, and status 3 drops the poop. The tutorial
			// sets status 99, which none of these branches handle.
			if ((poopTime-=1)<0 && !goMode) {
				poopStatus=2;
				
				poopTime=40+_rnd (60);
				poopYeah=false;
				cow.tailIsUp=false;
				
				cow.setPoop(1);
			}
		} else if (poopStatus==2) {	
			if (!cow.tailIsUp) {
				if (cow.getNtime()>=1) {
					cow.tailIsUp=true;
					cow.setTail(3);
				}
			}
			
			if ((poopTime-=1)<0) {
				cow.setPoop(2);
				poopStatus=3;
				
				_so.so("poop");
			}	
		} else if (poopStatus==3) {
			// The hero can catch from cow time 0.3 while x is between 1 and 1.55 and not throwing;
			// otherwise at 0.5 a single pile lands and one HP is lost.
			if (!poopYeah) {
				if (cow.getNtime()>=0.5f) {
					poopYeah=true;
					
					addPoop(cow.skin.transform.position.x-1.84f,cow.skin.transform.position.y-0.696f,1);
					removeHP();
					
					_so.so("poopdrop");
				} else if (cow.getNtime()>=0.3f) {
					//кошка может поймать еще на такте 0.3, попадая в зону ловли
					if (hero.skin.transform.position.x>1) {
						if (hero.skin.transform.position.x<1.55f && !throwMode) {
							poopYeah=true;
							hero.addPoopToShovel();
							catchPoop=true;
							
							// A fourth poop overloads the shovel: a triple pile is dropped and
							// four HP are lost.
							if (hero.poop>=4) {
								addPoop(hero.skin.transform.position.x+0.89f,hero.skin.transform.position.y-0.62f-0.14f,3);
								hero.removePoop();
								removeHP();
								removeHP();
								removeHP();
								removeHP();
								
								addText(3,hero.skin.transform.position.x+1,hero.skin.transform.position.y-0.26f);
								
								_so.so("overload");
							} else {
								_so.so("to_shovel");
							}
						}
					}
				}
			}
			
			// The cycle restarts with a 60 to 119 frame wait and asks for a new cow speed.
			if (cow.getNtime()>=1) {
				cow.setPoop(3);
				poopStatus=1;
				
				poopTime=60+_rnd (60);
				
				needChangeSpeed=true;
			}
		}
		//анимируем прирост какашек
		i = 0;
		// Pile states: 1 grows and starts scrolling at time 0.5, then moves to 2 at time 1; 2
		// waits until flyTime passes 30 and then flies as 3; 4 is retired once past x -18.
		// Scrolling piles move with the grass at -speed.
		while(i < arrPoop.Count){
			Poop arrTemp = arrPoop[i];
			
			if (arrTemp.isLife) {
				if (arrTemp.isDown) {
					setPos(arrTemp.skin,-speed,0);
				}
				
				if (arrTemp.status==1) {
					if (arrTemp.getNtime()>=0.5f) {
						arrTemp.isDown=true;
					}
					
					if (arrTemp.getNtime()>=1) {
						arrTemp.status=2;
					}
				} else if (arrTemp.status==2) {
					//если какашка прожила анимацию без касания, то она становится движимой
					if ((arrTemp.flyTime+=1)>30) {
						arrTemp.goFly();
						arrTemp.status=3;
					}
				} else if (arrTemp.status==3) {
					arrTemp.flyShow();
				} else if (arrTemp.status==4) {
					//анимация улетания
					if (arrTemp.skin.transform.position.x<-18) {
						arrTemp.endPoop();
					}
				}
			}
			
			i++;
		}
		
		// Parallax factors: grass moves at full speed, stone at a tenth of speed and bushes at
		// speed times SPEED_MIN.
		speed2=speed*0.1f;
		speed3=speed*SPEED_MIN;
		
		//трава
		if (bg1_1.transform.position.x<bg1_2.transform.position.x) {
			setPos(bg1_1,-speed,0);
			setExactPos(bg1_2,bg1_1.transform.position.x+bg1Dist,bg1Y);
			
			if (bg1_1.transform.position.x<bg1Side) {
				setExactPos(bg1_1,bg1_2.transform.position.x+bg1Dist,bg1Y);			
			}
		} else {
			setPos(bg1_2,-speed,0);
			setExactPos(bg1_1,bg1_2.transform.position.x+bg1Dist,bg1Y);
			
			if (bg1_2.transform.position.x<bg1Side) {
				setExactPos(bg1_2,bg1_1.transform.position.x+bg1Dist,bg1Y);			
			}
		}
		
		//каменная база
		if (bg2_1.transform.position.x<bg2_2.transform.position.x) {
			setPos(bg2_1,-speed2,0);
			setExactPos(bg2_2,bg2_1.transform.position.x+bg2Dist,bg2Y);
			
			if (bg2_1.transform.position.x<bg2Side) {
				setExactPos(bg2_1,bg2_2.transform.position.x+bg2Dist,bg2Y);			
			}
		} else {
			setPos(bg2_2,-speed2,0);
			setExactPos(bg2_1,bg2_2.transform.position.x+bg2Dist,bg2Y);
			
			if (bg2_2.transform.position.x<bg2Side) {
				setExactPos(bg2_2,bg2_1.transform.position.x+bg2Dist,bg2Y);			
			}
		}
		
		//кустики
		if (bg3_1.transform.position.x<bg3_2.transform.position.x) {
			setPos(bg3_1,-speed3,0);
			setExactPos(bg3_2,bg3_1.transform.position.x+bg3Dist,bg3Y);
			
			if (bg3_1.transform.position.x<bg3Side) {
				setExactPos(bg3_1,bg3_2.transform.position.x+bg3Dist,bg3Y);			
			}
		} else {
			setPos(bg3_2,-speed3,0);
			setExactPos(bg3_1,bg3_2.transform.position.x+bg3Dist,bg3Y);
			
			if (bg3_2.transform.position.x<bg3Side) {
				setExactPos(bg3_2,bg3_1.transform.position.x+bg3Dist,bg3Y);			
			}
		}
	}
	
	//нажатия на экран==========================================
	private void mouseMove(){

		// Taps are ignored during defeat; z 10 is the distance from the camera used to map the
		// screen point into world space.
		if (Input.GetMouseButtonDown(0) && !defeatMode) {
			v3=Input.mousePosition;
			v3.z=10f;
			
			v3=_cam.ScreenToWorldPoint(v3);
			
			// A tap on the right half adds SPEED_MIN to hero speed unless a throw is running; a
			// tap on the left half throws when the hero holds poop.
			if (v3.x>0) {
				//хлопки ускоряют
				if (!throwMode) {
					speedHero+=SPEED_MIN;
					reduceSpeedTime=0;
					
					_so.so("go");
				}
			} else {
				//кошка бросает
				if (hero.poop>0) {
					throwPoop();
				}
			}
		}
	}
	////////////////////////////////////////////
	
	private void anObj(){
		i3=0;
		while (i3<arrText.Count) {
			if (arrText[i3].isLife) {
				arrText[i3].doAction();
			}
			
			i3++;
		}
	}
	
	//добавляем объекты
	private void addObj(){
		// The hero starts 2 units left of Main.lCornerX, and the dreaming cow image stays hidden
		// until cowStart reveals it.
		heroObj= Instantiate(Resources.Load("obj/Hero")) as GameObject;
		hero=heroObj.GetComponent<Hero>();
		hero.init();
		
		//--
		setExactPos(hero.skin,Main.lCornerX-2f,-1.9f);
		
		cowObj=Instantiate(Resources.Load("obj/Cow")) as GameObject;
		cow=cowObj.GetComponent<Cow>();
		cow.init();
		
		//--
		mateObj=Instantiate(Resources.Load("obj/Mate")) as GameObject;
		mate=mateObj.GetComponent<Mate>();
		mate.init();
		
		//--
		mate.go(hero.transform.position.x);
		
		//--
		cowEat= Instantiate(Resources.Load("obj/CowEat")) as GameObject;
		cowSee= Instantiate(Resources.Load("obj/CowSee")) as GameObject;
		cowSee.SetActive(false);
	}
	
	//рестарт игры
	public void restartGame(){
		Destroy (heroObj);
		Destroy (cowObj);
		Destroy (mateObj);
		
		addObj();
		
		arrSpeed.Clear();
		
		score.text = "0";
		
		i = 0;
		while (i < arrPoop.Count) {
			arrPoop [i].endPoop ();
			
			i++;
		}
		
		scoreGame=0;
		
		defeatStatus=1;
		defeatTime=0;
		
		poopStatus=1;
		poopTime=40;
		
		goMode=false;
		
		newChangeSpeed=10;
		fillSpeed ();
		
		mySpeed=0.25f;
		speed=0.2f;
		speedHero=mySpeed;
		
		//---
		cowMode=true;
		_poopUI.refreshUI();
		
		GameObject.Find("scoreTable").GetComponent<UnityEngine.UI.Text>().text = string.Empty;
		GameObject.Find("bestScore").GetComponent<UnityEngine.UI.Text>().text = string.Empty;
		
		timeStart = 10;

		// Counts restarts toward an ad at 2: a started ad sets -1 so the next one needs three more
		// restarts, and a not-ready one sets 0 for a retry two restarts later. When the service is
		// initialized, showAds sets ADSfail before returning.
		Main.firstAds += 1;
		if (Main.firstAds >= 2) {
			_ads.showAds();

			if (!ADSfail) {
				Main.firstAds = -1;
			} else {//попробуем в следующий раз
				Main.firstAds = 0;
			}
		}

		// The rate prompt runs only when no ad is pausing and the game is not marked rated; the
		// stored counter rises with each restart, and at 3 it resets to 0 while RateGame opens and
		// pauses play.
		if (!pauseForADS && saved ("ratedGame") != 2) {
			if (!PlayerPrefs.HasKey("ratedGameTime")){
				PlayerPrefs.SetInt("ratedGameTime",0);
			} else {
				iRnd1=saved ("ratedGameTime")+1;
			}

			if (iRnd1>2) {
				keep ("ratedGameTime",0);

				pauseForADS=true;

				rateGame=Instantiate(Resources.Load("obj/RateGame")) as GameObject;
				rateGame.GetComponent<RateGame>().init();
				rateGame.GetComponent<RateGame>().setLINK(gameObject.GetComponent<Game>());
			} else {
				keep ("ratedGameTime",iRnd1);
			}
		}
	}
	
	private void changeSpeed(bool n){
		if (n) {
			targetSpeed=speed+_rnd(20)*0.01f;
		} else {
			targetSpeed=speed-_rnd(20)*0.01f;
		}
	}
	
	//type 1 - 1 куча, 2 - 2 кучи, 3 - 3 кучи
	private void addPoop(float _x,float _y,int n){
		i = 0;
		while(i < arrPoop.Count){
			Poop arrTemp = arrPoop[i];
			
			// Launches the first free pile of type n; when every pile of that type is live,
			// nothing spawns.
			if (!arrTemp.isLife && arrTemp.type==n) {
				arrTemp.goPoop(_x,_y);
				break;
			}
			
			i++;
		}		
	}
	
	private void removeHP(){
		// The tutorial takes no HP. The first drop to 0 or below starts defeat: the main loop
		// stops, speed is zeroed and endF takes over.
		if (!tutorialMode) {
			_poopUI.removeHP();

			if (_poopUI.myHP<=0 && !defeatMode) {
				defeatMode=true;
				gameMode=false;

				speed=0;

				hero.toFall();
				
				_music.stopMusic();
				_so.so("gameover");
			}
		}
	}
	
	private void addScore(){
		// Scores 500 per poop in the caught throw, e.g. 3 poops give 1500.
		scoreGame+=500*poopN;
		score.text=scoreGame.ToString();
	}
	//набираем числа без повтора 
	private void fillSpeed(){
		// Ten entries; the duplicates make SPEED_MIN, 0.1, 0.15 and 0.2 twice as likely per fill
		// as 0.25 and 0.3.
		arrSpeed.Add(SPEED_MIN);
		arrSpeed.Add(SPEED_MIN);
		
		arrSpeed.Add(0.1f);
		arrSpeed.Add(0.1f);
		
		arrSpeed.Add(0.15f);
		arrSpeed.Add(0.15f);
		
		arrSpeed.Add(0.2f);
		arrSpeed.Add(0.2f);
		
		arrSpeed.Add(0.25f);
		arrSpeed.Add(0.3f);
	}
	
	private void addText(int type,float _x,float _y){
		i3=0;
		while (i3<arrText.Count) {
			if (!arrText[i3].isLife) {
				arrText[i3].setGo(type,_x,_y);
				
				break;
			}
			
			i3++;
		}
	}
	
	public void throwPoop(){
		// Only sets the flags; game() moves the held poops into poopN on its next frame.
		throwMode=true;
		statusThrow=true;
		
		hero.setAn(2);
		_so.so("throw");
	}

	public void endTutorial(){
		tutorialMode = false;
		_poopUI.refreshUI();
	}

	//самый первый показ игры
	private void cowStart(){
		// Counts down timeStart frames, then walks the hero right each frame; past x -5.2 the cow
		// image switches, and past -1.8 the round begins.
		if ((timeStart-=1)<0) {
			hero.go(-0.2f);
			mate.go(hero.transform.position.x);
			
			//мечтает
			if (hero.skin.transform.position.x>-5.2f) {
				cowSee.SetActive(true);
				cowEat.SetActive(false);
			}
			
			//корова появляется
			if (hero.skin.transform.position.x>-1.8f) {
				_music.musicStart("musicGame");
				
				_poopUI = GameObject.Find("PoopUI").GetComponent<PoopUI>();
				GameObject.Find("grammTx").GetComponent<UnityEngine.UI.Text>().text="gramm";
				score.text="0";
				
				cowMode=false;
				_poopUI.refreshUI();
				
				DestroyObject (cowSee);
				DestroyObject (cowEat);
				
				cow.skin.transform.position=new Vector2(4,-1.9f);
				
				//туториал
				if ( saved("tutorial") == 1 ) {
					// In the very first round, tutorial mode blocks HP loss and parks the cow
					// cycle at 99, and firstAds restarts at 0.
					Main.firstAds = 0;

					tutorialMode=true;
					
					_poopUI.hideUI();
					
					poopStatus=99;
					
					keep ("tutorial",2);
					
					tutorialObj= Instantiate(Resources.Load("obj/Tutorial")) as GameObject;
				}
				
				gameMode=true;
			}
		}			
	}
	
	//конец игры
	private void endF(){
		//иллюзия бега коровы
		if (defeatStatus<3) {
			setPos(cow.skin,0.15f,0);
		}
		
		if (defeatStatus==1) {
			//напарик
			setPos(mate.skin,0.1f,0);
			
			if (mate.skin.transform.position.x>hero.skin.transform.position.x-1.8f) {
				mate.toEnd();
				
				defeatStatus=2;
			}
		} else if (defeatStatus==2) {
			// Once defeatTime passes 30 frames, the best score is saved and submitted only if
			// beaten, and the result table opens with newrecord showing that outcome.
			if ((defeatTime+=1)>30) {
				if ( saved("gameScore") < scoreGame ) {
					keep ("gameScore",scoreGame );
					
					rndBool=true;
					
					googleS.setScore(scoreGame);
				} else {
					rndBool=false;
				}
				
				GameObject.Find("scoreTable").GetComponent<UnityEngine.UI.Text>().text=scoreGame.ToString();
				GameObject.Find("bestScore").GetComponent<UnityEngine.UI.Text>().text=saved("gameScore").ToString();
				
				_table.setMode(true);
				_table.newrecord.SetActive(rndBool);
				
				defeatMode=false;
				
				defeatStatus=3;
			
				_music.musicStart("musicNature");
			}
		}
	}
	
	//основной цикл
	private void Update(){
		// While paused, only the ad-failure timer runs: 201 frames after a not-ready ad it
		// unpauses and hides the overlay, and otherwise AdsGame's result callback unpauses.
		if (!pauseForADS) {
			anObj ();
		
			if (gameMode) {
				mouseMove();
				
				game();
			} else if (cowMode) {
				cowStart ();
			}

			if (defeatMode) {
				endF ();
			}
		} else {
			if (ADSfail) {
				ADSfail_time+=1;
				
				if (ADSfail_time>200) {
					ADSfail=false;
					pauseForADS=false;
					_ads.skin.GetComponent<SpriteRenderer>().enabled=false;
				}
			}
		}
	}
}
