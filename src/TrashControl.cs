using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns one litter object every 25 seconds under CanvasTr, and persists the cleaning level and
/// damage in PlayerPrefs.
/// </summary>
public class TrashControl : MonoBehaviour {

    public float PlayerDmg;
    public int Lv;

    public int RandomX;
    public int RandomY;

    public int TrashKind;
    public Transform CanvasTr;

    // Use this for initialization
    void Start () {
        // Load runs before the first spawn, so saved damage and level are in place from the start.
        Load();
        StartCoroutine("TrashOn");
	}

    public void Save()
    {
        PlayerPrefs.SetInt("Lv", Lv);
        PlayerPrefs.SetFloat("PlayerDmg", PlayerDmg);
    }

    public void Load()
    {
        // Defaults are damage 1 and level 0 when nothing has been saved yet.
        PlayerDmg = PlayerPrefs.GetFloat("PlayerDmg", 1);
        Lv = PlayerPrefs.GetInt("Lv", 0);
    }

    public IEnumerator TrashOn()
    {
        // The wait comes first, so the first litter appears 25 seconds after Start rather than at
        // once.
        yield return new WaitForSeconds(25f);
        RandomX = Random.Range(-300, 300);
        RandomY = Random.Range(-128, 128);

        // The int overload of Random.Range excludes the upper bound, so TrashKind is 0 to 98.
        TrashKind = Random.Range(0, 99);
        // 80 to 98 picks Du, 0 to 40 picks Leaf, and 41 to 79 picks Trash.
        if(TrashKind >= 80)
        {
            GameObject clone = Instantiate(Resources.Load("Prefabs/Du")) as GameObject;//복제본
            clone.transform.SetParent(CanvasTr);//캔버스 자식으로 하여 캔버스 중점 내에서 생성
            clone.transform.localPosition = new Vector3(RandomX, RandomY, 0);//캔버스 안에서 랜덤 생성
            clone.transform.localScale = new Vector3(1f, 1f, 0);
        }
        if(TrashKind >=0&&TrashKind<=40)
        {
            GameObject clone = Instantiate(Resources.Load("Prefabs/Leaf")) as GameObject;//복제본
            clone.transform.SetParent(CanvasTr);//캔버스 자식으로 하여 캔버스 중점 내에서 생성
            clone.transform.localPosition = new Vector3(RandomX, RandomY, 0);//캔버스 안에서 랜덤 생성
            clone.transform.localScale = new Vector3(1f, 1f, 0);
        }
        if(TrashKind >=41&& TrashKind <80)
        {
            GameObject clone = Instantiate(Resources.Load("Prefabs/Trash")) as GameObject;//복제본
            clone.transform.SetParent(CanvasTr);//캔버스 자식으로 하여 캔버스 중점 내에서 생성
            clone.transform.localPosition = new Vector3(RandomX, RandomY, 0);//캔버스 안에서 랜덤 생성
            clone.transform.localScale = new Vector3(1f, 1f, 0);
        }
        // Each run starts the next one, so spawning repeats every 25 seconds for as long as this
        // object keeps running coroutines.
        StartCoroutine("TrashOn");
    }
}
