using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public Image[] healthIcons;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void DeductLife(int lifeRemaining)
    {
        // lifeRemaining is the index. With three icons, 2 removes the third. It must be below
        // healthIcons.Length. Only the Image component is destroyed, not its GameObject.
        Destroy(healthIcons[lifeRemaining]);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
