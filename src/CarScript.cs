using UnityEngine;

/// <summary>
/// The car's body: turns the pedals into the wheel motors' speed by the selected car's tuning,
/// burns fuel while the gas is held, and reports coins, fuel cans, the finish and an empty tank to
/// the Interface on the main camera.
/// </summary>
public class CarScript : MonoBehaviour {
    public GameObject FinishPanel; //Панель победы
    public int coinsInt = 0; //Собранные монеты
    public JointMotor2D frontWheel;
    public JointMotor2D backWheel;
    public ControlButton[] ControlCar; //[0] газ, [1] тормоз
    public float currentFuel;
    public float fuelSize;
    public bool grounded = false; //Касается ли машина земли

    float maxSpeed; //Наибольшая скорость мотора (двигатель)
    float acceleration; //Набор скорости мотора в секунду (трансмиссия и нитро)
    float brakeSpeed; //Скорость мотора при торможении (тормоза)
    float torque; //Сила мотора (шины)
    WheelJoint2D[] wheels;
    Interface gameInterface;
    bool isLost = false;

    void Start() {
        // Six levels joined by 'f': motor, transmission, brake, nitro, benzino, tire.
        string[] tune = PlayerPrefs.GetString("Tuning" + PlayerPrefs.GetInt("Car")).Split('f');
        maxSpeed = 1000f + 200f * int.Parse(tune[0]);
        acceleration = 400f + 100f * int.Parse(tune[1]) + 150f * int.Parse(tune[3]);
        brakeSpeed = 200f + 100f * int.Parse(tune[2]);
        fuelSize = 10f + 4f * int.Parse(tune[4]);
        torque = 500f + 250f * int.Parse(tune[5]);
        currentFuel = fuelSize;

        wheels = GetComponents<WheelJoint2D>();
        gameInterface = Camera.main.GetComponent<Interface>();
    }

    void Update() {
        // Negative motor speed drives forward; the brake turns the wheels back.
        float target = 0f;
        if (ControlCar[0].clickedIs && currentFuel > 0f) {
            target = -maxSpeed;
            currentFuel -= Time.deltaTime;
        }
        else if (ControlCar[1].clickedIs)
            target = brakeSpeed;

        backWheel.motorSpeed = Mathf.MoveTowards(backWheel.motorSpeed, target, acceleration * Time.deltaTime);
        frontWheel.motorSpeed = backWheel.motorSpeed;
        backWheel.maxMotorTorque = torque;
        frontWheel.maxMotorTorque = torque;
        wheels[0].motor = backWheel;
        wheels[1].motor = frontWheel;

        // Lose fires once per empty tank; ContinueTheGame refuels, so the next empty tank loses again.
        if (currentFuel <= 0f && !isLost) {
            isLost = true;
            gameInterface.Lose();
        }
        else if (currentFuel > 0f)
            isLost = false;
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "coins" && !other.GetComponent<CoinsEffect>().isGot)
            coinsInt++;
        else if (other.transform.parent != null && other.transform.parent.name == "Benzino") {
            currentFuel = fuelSize;
            gameInterface.IncFuel();
            Destroy(other.gameObject);
        }
        else if (other.name == "Finish")
            gameInterface.Win();
    }

    void OnCollisionEnter2D(Collision2D collision) {
        if (collision.transform.parent != null && collision.transform.parent.name == "Map")
            grounded = true;
    }

    void OnCollisionExit2D(Collision2D collision) {
        if (collision.transform.parent != null && collision.transform.parent.name == "Map")
            grounded = false;
    }
}
