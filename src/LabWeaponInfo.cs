/*
 * Fills a panel of weapon stats for one fighter. SetValue reads the fighter's base values from
 * TableMgr.fighter and adds each research bonus from GetResearchInstituteData. It caps each sum at
 * the table's limit and writes name, total, bonus and limit into NGUI labels for four weapon
 * groups. Nothing is cached, so each call recomputes everything from the tables.
 */
using UnityEngine;

public class LabWeaponInfo : MonoBehaviour {

    public UILabel gunName;
    public UILabel gunBulletCnt;
    public UILabel gunAccuracy;
    public UILabel gunDamage;
    public UILabel gunRate;
    public UILabel ReloadTime;

    public UILabel bombName;
    public UILabel bombCnt;
    public UILabel bombAccuracy;
    public UILabel bombDamage;
    public UILabel bombRadius;

    public UILabel rocketName;
    public UILabel rocketCnt;
    public UILabel rocketAccuracy;
    public UILabel rocketDamage;
    public UILabel rocketRadius;

    public UILabel fireName;
    public UILabel fireBulletCnt;
    public UILabel fireAccuracy;
    public UILabel fireDamage;
    public UILabel fireRate;
    public UILabel fireReloadTime;

    /// <summary>
    /// NGUI color-tagged template: {0} is the capped total with group separators, {1} the raw
    /// research bonus after a plus sign in a second color, {2} the cap. For load 100, bonus 30 and
    /// cap 120 it renders as 120(+30) / 120 once the color tags are applied.
    /// </summary>
    private string format = "[8C8AF1FF]{0:n0}[-][AFFF77FF](+{1})[-][8C8AF1FF] / {2:n0}[-]";
    /// <summary>
    /// Variant for a value that research lowers: the bonus follows a minus sign, and {0} has no n0
    /// format, so a fractional float such as 2.5 keeps its decimals.
    /// </summary>
    private string format2 = "[8C8AF1FF]{0}[-][AFFF77FF](-{1})[-][8C8AF1FF] / {2:n0}[-]";


    /// <summary>
    /// idx must be a valid index into TableMgr.fighter and is also the key for every research
    /// lookup. Every label is written unconditionally, so each one must be assigned.
    /// </summary>
    public void SetValue ( int idx )
    {
        int addBulletLoad = TableMgr.GetResearchInstituteData( idx , TableMgr.eRESEARCH_TYPE.BULLET_LOAD );
        int addDPower = TableMgr.GetResearchInstituteData( idx , TableMgr.eRESEARCH_TYPE.BULLET_POWER );

        // Each total is base plus bonus, replaced by the cap when the sum goes over it. Example:
        // base 100, bonus 30, cap 120 gives 120, while base 100, bonus 10 gives 110. The same
        // pattern repeats for every load, power, radius and rate total below.
        int totalBullet = TableMgr.fighter[idx].BulletLoad + addBulletLoad > TableMgr.fighter[idx].MaxBulletLoad ? TableMgr.fighter[idx].MaxBulletLoad : TableMgr.fighter[idx].BulletLoad + addBulletLoad;
        int totalPower = TableMgr.fighter[idx].BulletDPower + addDPower > TableMgr.fighter[idx].MaxBulletDPower ? TableMgr.fighter[idx].MaxBulletDPower : TableMgr.fighter[idx].BulletDPower + addDPower;

        int addBombLoad = TableMgr.GetResearchInstituteData( idx, TableMgr.eRESEARCH_TYPE.BOMB_LOAD );
        int addBombPower = TableMgr.GetResearchInstituteData( idx, TableMgr.eRESEARCH_TYPE.BOMB_POWER );
        int addBombRadius = TableMgr.GetResearchInstituteData( idx, TableMgr.eRESEARCH_TYPE.BOMB_RADIUS );

        int totalBombBullet = TableMgr.fighter[idx].BombLoad + addBombLoad > TableMgr.fighter[idx].MaxBombLoad ? TableMgr.fighter[idx].MaxBombLoad : TableMgr.fighter[idx].BombLoad + addBombLoad;
        int totalBombPower = TableMgr.fighter[idx].BombDPower + addBombPower > TableMgr.fighter[idx].MaxBombDPower ? TableMgr.fighter[idx].MaxBombDPower : TableMgr.fighter[idx].BombDPower + addBombPower;
        int totalBombRadius = TableMgr.fighter[idx].BombDRadius + addBombRadius > TableMgr.fighter[idx].MaxBombDRadius ? TableMgr.fighter[idx].MaxBombDRadius : TableMgr.fighter[idx].BombDRadius + addBombRadius;

        int addRocketLoad = TableMgr.GetResearchInstituteData( idx, TableMgr.eRESEARCH_TYPE.ROCKET_LOAD );
        int addRocketPower = TableMgr.GetResearchInstituteData( idx, TableMgr.eRESEARCH_TYPE.ROCKET_POWER );
        int addRocketRadius = TableMgr.GetResearchInstituteData( idx, TableMgr.eRESEARCH_TYPE.ROCKET_RADIUS );

        int totalRocketBullet = TableMgr.fighter[idx].RocketLoad + addRocketLoad > TableMgr.fighter[idx].MaxRocketLoad ? TableMgr.fighter[idx].MaxRocketLoad : TableMgr.fighter[idx].RocketLoad + addRocketLoad;
        int totalRocketPower = TableMgr.fighter[idx].RocketDPower + addRocketPower > TableMgr.fighter[idx].MaxRocketDPower ? TableMgr.fighter[idx].MaxRocketDPower : TableMgr.fighter[idx].RocketDPower + addRocketPower;
        int totalRocketRadius = TableMgr.fighter[idx].RocketDRadius + addRocketRadius > TableMgr.fighter[idx].MaxRocketDRadius ? TableMgr.fighter[idx].MaxRocketDRadius : TableMgr.fighter[idx].RocketDRadius + addRocketRadius;

        int addFireLoad = TableMgr.GetResearchInstituteData( idx, TableMgr.eRESEARCH_TYPE.FIRE_LOAD );
        int addFirePower = TableMgr.GetResearchInstituteData( idx, TableMgr.eRESEARCH_TYPE.FIRE_POWER );
        int addFireRate = TableMgr.GetResearchInstituteData(idx, TableMgr.eRESEARCH_TYPE.FIRE_RATE);
        int addFireReload = TableMgr.GetResearchInstituteData(idx, TableMgr.eRESEARCH_TYPE.FIRE_RELOAD);

        int totalFireLoad = TableMgr.fighter[idx].FireLoad + addFireLoad > TableMgr.fighter[idx].MaxFireLoad ? TableMgr.fighter[idx].MaxFireLoad : TableMgr.fighter[idx].FireLoad + addFireLoad;
        int totalFirePower = TableMgr.fighter[idx].FireDPower + addFirePower > TableMgr.fighter[idx].MaxFireDPower ? TableMgr.fighter[idx].MaxFireDPower : TableMgr.fighter[idx].FireDPower + addFirePower;
        int totalFireRate = TableMgr.fighter[idx].FireRateOfFire + addFireRate > TableMgr.fighter[idx].MaxFireRateOfFire ? TableMgr.fighter[idx].MaxFireRateOfFire : TableMgr.fighter[idx].FireRateOfFire + addFireRate;
        // Reload runs the other way: research lowers it in tenths, since the bonus is divided by
        // 10, and the Max value acts as a floor. Example: base 3.0 with bonus 5 gives 2.5, but
        // with a floor of 2.8 the result is 2.8.
        float totalFireReload = TableMgr.fighter[idx].FireReloadTime - addFireReload / 10f < TableMgr.fighter[idx].MaxFireReloadTime ? TableMgr.fighter[idx].MaxFireReloadTime : TableMgr.fighter[idx].FireReloadTime - addFireReload / 10f;

        gunName.text = TableMgr.fighter[idx].GunModel;
        // The bonus shown is the raw research value, not the part that fit under the cap, so a
        // clamped stat can show a bonus larger than its actual gain.
        gunBulletCnt.text = string.Format(format, totalBullet, addBulletLoad, TableMgr.fighter[idx].MaxBulletLoad);
        gunDamage.text = string.Format(format, totalPower, addDPower, TableMgr.fighter[idx].MaxBulletDPower );
        // Gun accuracy, rate of fire and reload come straight from the table, with no research
        // bonus and no cap.
        gunAccuracy.text = TableMgr.fighter[idx].BulletAccuracy.ToString("n0");
        gunRate.text = TableMgr.fighter[idx].RateOfFire.ToString("n0");
        ReloadTime.text = TableMgr.fighter[idx].BulletReloadTime.ToString("n0");

        bombName.text = TableMgr.fighter[idx].BombModel;
        bombCnt.text = string.Format(format, totalBombBullet, addBombLoad, TableMgr.fighter[idx].MaxBombLoad);
        bombDamage.text = string.Format(format, totalBombPower, addBombPower, TableMgr.fighter[idx].MaxBombDPower);
        bombRadius.text = string.Format(format, totalBombRadius, addBombRadius, TableMgr.fighter[idx].MaxBombDRadius);
        bombAccuracy.text = TableMgr.fighter[idx].BombAccuracy.ToString("n0");

        rocketName.text = TableMgr.fighter[idx].RocketModel;
        rocketCnt.text = string.Format(format, totalRocketBullet, addRocketLoad, TableMgr.fighter[idx].MaxRocketLoad);
        rocketDamage.text = string.Format(format, totalRocketPower, addRocketPower, TableMgr.fighter[idx].MaxRocketDPower);
        rocketRadius.text = string.Format(format, totalRocketRadius, addRocketRadius, TableMgr.fighter[idx].MaxRocketDRadius);
        rocketAccuracy.text = TableMgr.fighter[idx].RocketAccuracy.ToString("n0");

        fireName.text = TableMgr.fighter[idx].FireModel;
        fireBulletCnt.text = string.Format(format, totalFireLoad, addFireLoad, TableMgr.fighter[idx].MaxFireLoad);
        fireDamage.text = string.Format(format, totalFirePower, addFirePower, TableMgr.fighter[idx].MaxFireDPower);
        fireAccuracy.text = TableMgr.fighter[idx].BulletAccuracy.ToString("n0");
        fireRate.text = string.Format(format, totalFireRate, addFireRate, TableMgr.fighter[idx].MaxFireRateOfFire);
        // The bonus is divided by 10 again so the label shows the same tenths that were
        // subtracted; a bonus of 5 appears as (-0.5).
        fireReloadTime.text = string.Format(format2, totalFireReload, addFireReload / 10f, TableMgr.fighter[idx].MaxFireReloadTime);

    }
	
}
