/*
 * Player debuff that attaches a particle effect and, each second from one second after Start,
 * takes damage from the whaledog object's ClickToMove and plays its hit reaction.
 */
using UnityEngine;

[System.Serializable]
public class corruptionDoT : MonoBehaviour
{
	public ClickToMove krog;
	public GameObject dotParticle;
	public float damage;
	public int numTicks;
	public int maxTicks;
	public GameObject fx;
	
	public corruptionDoT ()
	{
		damage = 0.5f;
		maxTicks = 3;
	}
	
	public void Start ()
	{
		krog = (ClickToMove) GameObject.Find ("whaledog").GetComponent(typeof(ClickToMove));
		
		dotParticle = Resources.Load ("Debuffs/corruptionDoTfx") as GameObject;
		fx = (GameObject)Instantiate(dotParticle, transform.position, Quaternion.Euler(0, 0, 0));
		fx.transform.parent = transform;
		
		InvokeRepeating("Tick", 1, 1);
	}
	
	public void Tick ()
	{
		if( numTicks <= maxTicks )
		{
			krog.Health -= damage;
			krog.StartCoroutine_Auto(krog.GettingHit());
			numTicks++;
		}
		
		// With maxTicks 3, the third tick brings numTicks to 3 and removes this component, so
		// three ticks of 0.5 cost 1.5 health.
		if( numTicks >= maxTicks )
			Destroy((corruptionDoT) gameObject.GetComponent(typeof(corruptionDoT)));
	}
}
