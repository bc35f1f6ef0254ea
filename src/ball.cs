/*
 * Resolves a projectile's impact: it spawns an explosion and a sound, removes the projectile, then
 * acts on the struck object's tag, destroying walls, damaging enemies or costing the player lives.
 */
using UnityEngine;

[System.Serializable]
public class Ball : MonoBehaviour
{
    public AudioClip HitSound;
    public Transform explosion;
    public AudioSource sound;
    public virtual void OnTriggerEnter(Collider coll) 
	{
		Instantiate(explosion,transform.position,Quaternion.identity);
		AudioSource.PlayClipAtPoint(HitSound,transform.position);
		Destroy(gameObject);
		if(coll.gameObject.tag=="WALL") Destroy(coll.gameObject);
		else if(coll.gameObject.tag=="ENEMY") {
		jsScore.hit++;
		// Four hits destroy an enemy, because hit must reach 4 before this check passes.
		if(jsScore.hit>3) {
		jsScore.TankKillCount++;
		Destroy(coll.gameObject);
		jsScore.hit=0;
		}
		// Five kills load the next stage; two cleared stages load the win scene.
		if(jsScore.TankKillCount==5) {
		jsScore.life=5;
		jsScore.hit=0;
		jsScore.TankKillCount=0;
		jsScore.stagesCleared++;
		Application.LoadLevel("level2");
		}
		if(jsScore.stagesCleared==2) Application.LoadLevel("win");
		
		}
		else if(coll.gameObject.tag=="TANK") {
		jsScore.lose++;
		// Every third hit costs one life, so a full five lives last fifteen hits.
		if(jsScore.lose>2) {
		jsScore.life--;
		jsScore.lose=0;
		}
		if(jsScore.life==0) Application.LoadLevel("lose");
		} 
	}
}
