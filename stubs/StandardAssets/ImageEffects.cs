// Stand-ins for the Standard Assets screen effects that TankController switches, not their code:
// renderer effects that draw nothing here and are only switched on and off (Behaviour.enabled logs it).
using UnityEngine;

public class Vignetting : MonoBehaviour {
}

public class Bloom : MonoBehaviour {
}

public class DepthOfFieldScatter : MonoBehaviour {
}

public class Fisheye : MonoBehaviour {
}
