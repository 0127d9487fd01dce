/*
 * Serializable player records hold identity, birth date, handedness, an ability record and a
 * career-stats reference. The parameterless constructors let serializers create empty instances.
 * The full PlayerAbility constructor rescales turn and speed inputs before storing them.
 */
using UnityEngine;
using System;

[Serializable]
[VoxelBusters.RuntimeSerialization.RuntimeSerializable(null, true, false)]
public class PlayerInfo {

    public string keyName;
    public string name;
    public string fullName;
    public string modelDefinationPrefabName;

    public int age;
    public int dob_d, dob_m, dob_y;
    public bool isRightHanded, isRightHandedBowler;

    public PlayerAbility ability;
    public PlayerCareerStats careerStats;

    /// <summary>
    /// Leaves every field at its default, so ability and careerStats stay null until assigned.
    /// </summary>
    public PlayerInfo () { }
    /// <summary>
    /// Copies each argument unchanged; ability and careerStats are stored as references, not
    /// copied.
    /// </summary>
    public PlayerInfo(
        string keyName,
        string name,
        string fullName,
        string modelDefinationPrefabName,
        int age,
        int dob_d, int dob_m, int dob_y,
        bool isRightHanded, bool isRightHandedBowler,
        PlayerAbility ability,
        PlayerCareerStats careerStats) {

        this.keyName = keyName;
        this.name = name;
        this.fullName = fullName;
        this.modelDefinationPrefabName = modelDefinationPrefabName;
        this.age = age;
        this.dob_d = dob_d;
        this.dob_m = dob_m;
        this.dob_y = dob_y;
        this.isRightHanded = isRightHanded;
        this.isRightHandedBowler = isRightHandedBowler;
        this.ability = ability;
        this.careerStats = careerStats;
    }
}

[Serializable]
[VoxelBusters.RuntimeSerialization.RuntimeSerializable(null, true, false)]
public class PlayerAbility {


    public float running;
    public float batting;
    public float bowling;
    public float wicketKeeping;
    public float fielding;

    public bool isFastBowler;
    public bool isSpinBowler;
    public bool isSFastBowler;

    public float minTurn;
    public float maxTurn;

    public float minBowlingspeed;
    public float maxBowlingSpeed;

    public PlayerAbility() { }

    /// <summary>
    /// Parameter order is isSpinBowler, isFastBowler, isSFastBowler, which differs from the field
    /// declaration order, so callers must match this signature.
    /// </summary>
    public PlayerAbility (float running, float batting, float bowling, float wicketKeeping, float fielding,
        bool isSpinBowler, bool isFastBowler, bool isSFastBowler,
        float minTurn, float maxTurn,
        float minBowlingspeed, float maxBowlingSpeed) {

        this.running = running;
        this.batting = batting;
        this.bowling = bowling;
        this.wicketKeeping = wicketKeeping;
        this.fielding  = fielding;
        this.isSpinBowler = isSpinBowler;
        this.isFastBowler = isFastBowler;
        this.isSFastBowler = isSFastBowler;
        // Stores a fifth of the argument, e.g. 10 becomes 2.
        this.minTurn = minTurn / 5f;
        this.maxTurn = maxTurn / 5f;
        // Multiplies by 1000 and divides by 3600, as km/h to m/s: 144 becomes 40.
        this.minBowlingspeed = minBowlingspeed * 1000 / (60*60);
        this.maxBowlingSpeed = maxBowlingSpeed * 1000 / (60 * 60);
    }


    public bool islegSpinBowler {
        get {
            // Example: turns given as -10 and 5 are stored as -2 and 1; with isSpinBowler set,
            // |-2| >= |1| gives true.
            if (isSpinBowler && Mathf.Abs(minTurn) >= Mathf.Abs(maxTurn)) return true;
            return false;
        }
    }

}
