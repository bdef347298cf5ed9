/*
 * Tracks collected utilities in a UI holder. CoMam keeps owned ids in order, and the last one is
 * the current id. IleTegoMam counts each id, Ikonki shows only the current icon, and Ile shows the
 * count when it is above one. Dodaj adds one item, pressing fires id through Master and then
 * consumes one, and the holder hides itself when nothing is left.
 */
using UnityEngine;
using System.Collections.Generic;

public class HolderUtitles : MonoBehaviour
{
	public int id;
	public List<int> CoMam;
	public int[] IleTegoMam; 
	public GameObject[] Ikonki;
	public static HolderUtitles instance;
	public UILabel Ile;
	
	void Awake()
	{
		// instance is set before hiding, so Dodaj can re-enable the holder later.
		instance=this;
		if(CoMam.Count==0)
			gameObject.SetActive(false);
	}
	void OnPress(bool isPress)
	{
		if (isPress)
		{
			Master.instance.FireUtitiles(id);
			consume(id);
		}
	}
	public void Dodaj(int i)
	{
		if(!gameObject.activeSelf)
		{
			Wlacz();
		}
		IleTegoMam[i]++;
		int pozycja=0;
		bool juz=false;
		foreach (int c in CoMam)
		{
			if(c==i)
			{
				juz=true;
				break;
			}
			pozycja++;
		}
		if(!juz)
		{
			CoMam.Add(i);
			Odswiez(i);
			id=i;
		}
		else
		{
			// A repeated id moves to the end and becomes current. For example, CoMam [2,5] with
			// Dodaj(2) becomes [5,2] and id=2.
			int p=CoMam[pozycja];
			CoMam.Remove(p);
			CoMam.Add(p);
			Odswiez(p);
			id=p;
		}
	}
	void Odswiez(int i)
	{
		for(int j=0;j<Ikonki.Length;j++)
		{
			if(i==j)
			{
				Ikonki[j].SetActive(true);
				if(IleTegoMam[j]>1)
				{
					Ile.gameObject.SetActive(true);
					Ile.text=""+IleTegoMam[j];
				}
				else
					Ile.gameObject.SetActive(false);
			}
			else
				Ikonki[j].SetActive(false);
		}
	}
	void consume(int i)
	{
		IleTegoMam[i]--;
		if(IleTegoMam[i]<=0)
		{
			Ikonki[i].SetActive(false);
			CoMam.Remove(i);
			// When an id runs out, the previous last entry becomes current.
			if(CoMam.Count>0)
			{
				id=CoMam[CoMam.Count-1];
				Odswiez(id);
			}
			else if(CoMam.Count==0)
			{
				print("IIAAAAAAAAAAaaaaaa'''''''''''''''''''");
				Wylacz();
			}
		}
		else if(IleTegoMam[i]>1)
		{
			Ile.gameObject.SetActive(true);
			Ile.text=""+IleTegoMam[i];
		}
		else
			Ile.gameObject.SetActive(false);
	}

	void Wlacz()
	{
		gameObject.SetActive(true);
	}
	void Wylacz()
	{
		gameObject.SetActive(false);
	}
}
