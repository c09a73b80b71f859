using DG.Tweening;
using Spine.Unity;
using Spine.Unity.Examples;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.Events;

public class Hero2 : Herocontroller, ISkillbaseHero2
{       
        //_Hero
        [HideInInspector]public Gamecontroller gamecontrol;
        [HideInInspector]public Mapcontroller mapcontrol;
        /// <summary>
        /// Static, so this single slot is shared by every Hero2 instance in the scene, and the last
        /// writer wins.
        /// </summary>
        public static Hero2 hero2;
        /// <summary>
        /// These auto-properties are not serialized and start as false or 0 on every new instance.
        /// </summary>
        public bool comboattack { get; set; }
        public bool isAttack { get; set; }
        public bool isJump { get; set; }
        public int numberJump { get; set; }
        public bool isSkill { get; set; }
        public bool isThrownaway { get; set; }
        public bool isFaraway { get; set; }
        public bool isDash { get; set; }

        public SkeletonMecanim mecanim_hero2;

        public Animator animtor_hero2;
        

        public Rigidbody2D ri2d;


        public Transform posDoubleJump;
        /// <summary>
        /// Public and shown in the Inspector, while its timer below is private and not serialized.
        /// </summary>
        public bool lockHit;
        float timeLockHit;


        [HideInInspector] public int indexSkill;
        [HideInInspector]
        public int indexAttack;

        public GameObject effectIdle;
        public GameObject effectFlash;
        public SkeletonGhost ghostHero;

        /// <summary>
        /// These colliders are Inspector references. Each can be null until one is assigned in the
        /// scene or prefab.
        /// </summary>
        public BoxCollider2D box_skill1_holdfly;
        public BoxCollider2D box_skill2_holdfly;
        public BoxCollider2D box_skill4_normal;
        public BoxCollider2D box_skill4_holdfly;
        public BoxCollider2D box_skill3_normal;

        void OnEnable(){
        }

        void OnDisable(){
        }
        public void SetSkinHero(){
            
        }
        void LoadDataBase(){
           
        }
        /// <summary>
        /// An Inspector-wired event, so the listeners that run on an attack are set in the scene
        /// rather than in this class.
        /// </summary>
        public UnityEvent onAttack;

        /// <summary>
        /// These stats are public for other scripts but hidden from the Inspector, so they are not
        /// edited or serialized there and start at 0 until code sets them.
        /// </summary>
        [HideInInspector]
        public float
            damage_Hero,
            hp_Hero,
            currenHp_hero,
            def_Hero,
            critrate_Hero,
            critdamage_Hero,
            atkspeed_Hero,
            movespeed_Hero,
            combatpower_Hero,
            exp_Hero;
        /// <summary>
        /// An int counter kept apart from the float stats above, with a float timer of its own.
        /// </summary>
        [HideInInspector]
        public int
            indexFlash;
        [HideInInspector]
        public float timeFlash;
        int countComboAtkMax;

        public void Revive(bool setHealthBar){
            
        }

        public void RanTypeAttack(){
          
        }
        

        // Start is called before the first frame update
        void Start()
        {
                
        }

        // Update is called once per frame
        void Update()
        {

        }

        void FixedUpdate(){
            
        }

        
        void CheckTimeFlash(){
          
        }

        public void StopFlash(){
           
        }

        void Attack()
        {
        }

        void Jump()
        {
        }
        public void Flash()
        {
        }

        public void HeroMove()
        {
        }

        /// <summary>
        /// Kept as a field, so the last 2D raycast result stays available between calls.
        /// </summary>
        RaycastHit2D rayJumpAtk;
        public void TypeEventDown(int _typeEvent){
           
        }
        float speedDash;
        bool isthrownFly;
        public void ResetComboAtk(){
        }
        public void TypeEventUp(int _typeEvent){

        }

        void OnCollisionExit2D(Collision2D other) {
               
        }
        int ranTypeAtk;
        [HideInInspector]
        public bool isDie;
        
        void OnCollisionEnter2D(Collision2D other) {
            
        }

        float blockDamage;
        float damageDeal;
        /// <summary>
        /// Public, so other scripts can call it directly, not only Unity's 2D physics when a
        /// trigger overlaps.
        /// </summary>
        public void OnTriggerEnter2D(Collider2D other){
        }
        public void HeroCollision(int typeCollision, Transform other, int direction){
        }


        public void ResetJumpAttack(){
        }

        public void ResetThrownFar(){
            
        }

        public void ResetStandup(){
           
        }

        int begin;
        void InssBloodCollision(){
            
        }

        public float MinusHpEne(string typeDamage, float def_Ene, Transform posShowText){
            return default(float);
        }
        public Spine.Unity.SkeletonMecanim allSkin;
        float timeAppear;
        public void SetHpHero2(float damageEne){
        }

        Vector2 _dirDash;
        float timeclick;
        Vector2 direction;
        GameObject bloodCollision;
        Vector2 posBlood;
        int ranBlood;
        float pieceDamage;
        float totalDamage;
        float lifeSteal;
        float damageSkill;
        float damageSkill1;
        float damageSkill2;
        float damageSkill3;
        float damageSkill4;
        float damageSkill5;
        float damageSkill6;
        float numberHitSkill;

        UnitParent textDisplay;
        Vector2 crrPos;
        float damageHit;
}
