/*
 * Runs one frame of an enemy whose entity record arrives in A0. The 16-bit field at +44 picks a
 * branch: setup, waiting to land, walking, sliding, a table-driven attack sequence, breaking into
 * spawned pieces, or an input-driven frame viewer. Every branch that keeps the entity ends by
 * copying a hitbox entry chosen by the frame field at +86. Branch changes call the routine at
 * 0x801C4578 with a small value in A0. From loc_801D43CC on, the code drives the entity in S4 and
 * its ten following 188-byte slots: six link pieces and four tail pieces are laid along the angle
 * to a global position, and the routine exits through restore_all. Between frames, all state lives
 * in entity fields and global words.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;
public static partial class SoTN_te1
{
    // Decompiled function 'TE1/TE1_EntityValhallaKnight'
    // Calls: '0x801C39E4' '0x801C4578' 'func_801C3A98' 'func_801C4598' 'TE1/TE1_AllocEntity' 'TE1/TE1_AnimateEntity' 'TE1/TE1_CreateEntityFromCurrentEntity' 'TE1/TE1_CreateEntityFromEntity' 'TE1/TE1_DestroyEntity' 'TE1/TE1_EntityGreyPuffSpawner' 'TE1/TE1_GetAngleBetweenEntities' 'TE1/TE1_GetSideToPlayer' 'TE1/TE1_InitializeEntity' 'TE1/TE1_PlaySfxPositional' 'TE1/TE1_UnkCollisionFunc2' 'TE1/TE1_UnkCollisionFunc3' 'SoTN_main/FntPrint' 'SoTN_main/SquareRoot0' 'SoTN_main/rcos' 'SoTN_main/ratan2' 'SoTN_main/rsin' 'Random'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE1_EntityValhallaKnight(CpuContext c, IMemory m)
    {
	var ram = (PSMemory)m;
	// Reserves a 64-byte frame and stores RA and S0–S4 at SP+40..60. restore_knight reads them
	// back from the same slots, so the two lists must stay in step.
	c.SP = c.SP - 64u;
	ram.WriteU32(c.SP + 48u, c.S2);
	// The entity pointer is kept in S2 because the calls below reuse A0 for their own arguments.
	c.S2 = c.A0;
	ram.WriteU32(c.SP + 60u, c.RA);
	ram.WriteU32(c.SP + 56u, c.S4);
	ram.WriteU32(c.SP + 52u, c.S3);
	ram.WriteU32(c.SP + 44u, c.S1);
	ram.WriteU32(c.SP + 40u, c.S0);
	// When bit 0x100 of the flags word at +52 is set, 0x801C4578 is called with 6 before the step
	// is read. 6 is the value the dispatch below sends to step_death.
	c.V0 = ram.ReadU32(c.S2 + 52u);
	c.V0 = c.V0 & 256u;
	if (c.V0 == 0u) goto read_step;
	c.A0 = 6u;
	c.RA = 0x801D3800u;
	Dispatcher.Call(c, m, 0x801C4578u);
	read_step:
	c.V1 = ram.ReadU16(c.S2 + 44u);
	c.V0 = 0x3u;
	if (c.V1 != c.V0) goto step_not_3;
	c.V0 = unchecked((uint)((int)(c.V1) < 4 ? 1 : 0));
	goto step_slide;
	step_not_3:
	c.V0 = unchecked((uint)((int)(c.V1) < 4 ? 1 : 0));
	if (c.V0 != 0u) goto step_below_4;
	c.V0 = 0x1u;
	goto step_4_or_more;
	step_below_4:
	c.V0 = 0x1u;
	if (c.V1 != c.V0) goto step_not_1;
	c.V0 = unchecked((uint)((int)(c.V1) < 2 ? 1 : 0));
	goto step_wait_ground;
	step_not_1:
	c.V0 = unchecked((uint)((int)(c.V1) < 2 ? 1 : 0));
	if (c.V0 == 0u) goto step_walk;
	if (c.V1 != 0u) goto update_hitbox;
	goto step_init;
	step_4_or_more:
	c.V0 = 0x6u;
	if (c.V1 != c.V0) goto step_not_6;
	c.V0 = unchecked((uint)((int)(c.V1) < 7 ? 1 : 0));
	goto step_death;
	step_not_6:
	c.V0 = unchecked((uint)((int)(c.V1) < 7 ? 1 : 0));
	if (c.V0 != 0u) goto step_below_7;
	c.V0 = 0x5u;
	goto step_ff_check;
	step_below_7:
	c.V0 = 0x5u;
	if (c.V1 != c.V0) goto update_hitbox;
	goto step_attack;
	step_ff_check:
	c.V0 = 0xFFu;
	if (c.V1 != c.V0) goto update_hitbox;
	goto step_debug;
	step_init:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 2996u;
	// S1 points one 188-byte record past this one; the child entities are built into that slot and
	// the one after it.
	c.S1 = c.S2 + 188u;
	c.RA = 0x801D3880u;
	TE1_InitializeEntity(c, m);
	c.A0 = 0x41u;
	c.S0 = 1u;
	ram.WriteU16(c.S2 + 86u, unchecked((ushort)(c.S0)));
	c.V0 = 2147942400u;
	// +132 stores this entity's x halfword (+2) plus a global halfword. The walk and backstep
	// distance tests add the same global to the current x, so they measure travel from this
	// starting point.
	c.V0 = ram.ReadU16(c.V0 + 11070u);
	c.V1 = ram.ReadU16(c.S2 + 2u);
	c.A1 = c.S1;
	c.V0 = c.V0 + c.V1;
	ram.WriteU16(c.S2 + 132u, unchecked((ushort)(c.V0)));
	c.RA = 0x801D38A8u;
	// Creates a 0x41 entity in the next slot and clears its +48 (at +236 here). This entity's +96
	// is set to that slot and +92 is cleared.
	TE1_CreateEntityFromCurrentEntity(c, m);
	c.A0 = 0x41u;
	c.A1 = c.S2 + 376u;
	ram.WriteU16(c.S2 + 236u, unchecked((ushort)(0u)));
	ram.WriteU32(c.S2 + 96u, c.S1);
	ram.WriteU32(c.S2 + 92u, 0u);
	c.RA = 0x801D38C0u;
	TE1_CreateEntityFromCurrentEntity(c, m);
	// The second 0x41 child, two slots on, gets 1 in its +48, so the two children differ only in
	// that field.
	ram.WriteU16(c.S2 + 424u, unchecked((ushort)(c.S0)));
	step_wait_ground:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 10288u;
	c.RA = 0x801D38D4u;
	TE1_UnkCollisionFunc3(c, m);
	c.V0 = c.V0 & 1u;
	if (c.V0 == 0u) goto update_hitbox;
	c.RA = 0x801D38E8u;
	// Once that bit is set, bit 0 of GetSideToPlayer is stored as the facing field at +20 and the
	// entity moves on through set_step_walk.
	TE1_GetSideToPlayer(c, m);
	c.V0 = c.V0 & 1u;
	ram.WriteU16(c.S2 + 20u, unchecked((ushort)(c.V0)));
	goto set_step_walk;
	step_walk:
	c.V0 = ram.ReadU16(c.S2 + 46u);
	if (c.V0 == 0u) goto step_walk_init;
	c.V1 = 0x80u;
	goto step_walk_animate;
	step_walk_init:
	c.V1 = 0x80u;
	c.V0 = ram.ReadU16(c.S2 + 46u);
	ram.WriteU16(c.S2 + 128u, unchecked((ushort)(c.V1)));
	c.V0 = c.V0 + 1u;
	ram.WriteU16(c.S2 + 46u, unchecked((ushort)(c.V0)));
	step_walk_animate:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 10324u;
	c.A1 = c.S2;
	c.RA = 0x801D3924u;
	// A zero result from AnimateEntity triggers positional sound 0x791. The backstep branch makes
	// the same test with another animation table.
	TE1_AnimateEntity(c, m);
	if (c.V0 != 0u) goto step_walk_move;
	c.A0 = 0x791u;
	c.RA = 0x801D3934u;
	TE1_PlaySfxPositional(c, m);
	step_walk_move:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 10304u;
	c.RA = 0x801D3944u;
	// The result of UnkCollisionFunc2 is kept in A0 and tested against 0x80 after the speed is
	// written.
	TE1_UnkCollisionFunc2(c, m);
	c.V1 = ram.ReadU16(c.S2 + 20u);
	c.A0 = c.V0;
	if (c.V1 != 0u) goto step_walk_left;
	c.V0 = 0x20000u;
	goto step_walk_speed;
	step_walk_left:
	c.V0 = 0x20000u;
	c.V0 = 0xFFFD0000u;
	step_walk_speed:
	c.V0 = c.V0 | 0x8000u;
	ram.WriteU32(c.S2 + 8u, c.V0);
	c.V0 = 0x80u;
	// A collision result of exactly 0x80 calls 0x801C4578 with 5, the attack value. It then forces
	// +46 to 2, so the attack table is entered at its third word.
	if (c.A0 != c.V0) goto step_walk_distance;
	c.A0 = 5u;
	c.RA = 0x801D3974u;
	Dispatcher.Call(c, m, 0x801C4578u);
	c.V0 = 0x2u;
	ram.WriteU16(c.S2 + 46u, unchecked((ushort)(c.V0)));
	step_walk_distance:
	c.V0 = unchecked((uint)(short)(ram.ReadU16(c.S2 + 2u)));
	c.V1 = 2147942400u;
	c.V1 = unchecked((uint)(short)(ram.ReadU16(c.V1 + 11070u)));
	c.A0 = ram.ReadU16(c.S2 + 20u);
	if (c.A0 == 0u) goto step_walk_right_distance;
	c.V1 = c.V0 + c.V1;
	goto distance_facing_left;
	step_walk_right_distance:
	c.V1 = c.V0 + c.V1;
	goto distance_facing_right;
	step_slide:
	c.V0 = ram.ReadU16(c.S2 + 46u);
	if (c.V0 != 0u) goto step_slide_move;
	c.A0 = 0x790u;
	c.RA = 0x801D39B8u;
	TE1_PlaySfxPositional(c, m);
	c.V0 = ram.ReadU16(c.S2 + 46u);
	c.V0 = c.V0 + 1u;
	ram.WriteU16(c.S2 + 46u, unchecked((ushort)(c.V0)));
	step_slide_move:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 10304u;
	c.RA = 0x801D39D8u;
	TE1_UnkCollisionFunc2(c, m);
	c.A0 = ram.ReadU32(c.S2 + 8u);
	// Slows the speed at +8 by one 32nd, with the shift rounded toward zero. For 0x28000 (163840),
	// 163840>>5 = 5120, leaving 158720. For −163840, adding 31 first gives −5120, leaving −158720.
	if (unchecked((int)(c.A0) < 0)) goto step_slide_round;
	c.V0 = c.A0;
	goto step_slide_brake;
	step_slide_round:
	c.V0 = c.A0;
	c.V0 = c.A0 + 31u;
	step_slide_brake:
	c.V0 = unchecked((uint)((int)(c.V0)>>5));
	c.V1 = unchecked((uint)(short)(ram.ReadU16(c.S2 + 82u)));
	c.V0 = c.A0 - c.V0;
	// The slowed speed is written on both paths. A grey puff is spawned only while the signed
	// halfword at +82 is zero.
	if (c.V1 == 0u) goto step_slide_puff;
	ram.WriteU32(c.S2 + 8u, c.V0);
	goto step_slide_animate;
	step_slide_puff:
	ram.WriteU32(c.S2 + 8u, c.V0);
	c.V0 = ram.ReadU16(c.S2 + 20u);
	if (c.V0 != 0u) goto step_slide_puff_left;
	c.A0 = c.S2;
	goto step_slide_puff_right;
	step_slide_puff_left:
	c.A0 = c.S2;
	// The puff call takes the entity, 5, 3 and ±4 in registers. A3 is −4 when facing is non-zero
	// and +4 otherwise. The stack word at SP+24 gets the opposite sign.
	c.A1 = 0x5u;
	c.A2 = 0x3u;
	c.A3 = 0xFFFFFFFCu;
	c.V0 = 0x28u;
	ram.WriteU32(c.SP + 16u, c.V0);
	c.V0 = 0x4u;
	goto step_slide_puff_spawn;
	step_slide_puff_right:
	c.A1 = 0x5u;
	c.A2 = 0x3u;
	c.A3 = 0x4u;
	c.V0 = 0x28u;
	ram.WriteU32(c.SP + 16u, c.V0);
	c.V0 = 0xFFFFFFFCu;
	step_slide_puff_spawn:
	ram.WriteU32(c.SP + 20u, 0u);
	ram.WriteU32(c.SP + 24u, c.V0);
	c.RA = 0x801D3A50u;
	TE1_EntityGreyPuffSpawner(c, m);
	step_slide_animate:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 10336u;
	c.A1 = c.S2;
	c.RA = 0x801D3A60u;
	TE1_AnimateEntity(c, m);
	// When the slide animation reports 0, the facing bit at +20 flips before the next branch is
	// chosen.
	if (c.V0 != 0u) goto update_hitbox;
	c.V0 = ram.ReadU16(c.S2 + 20u);
	c.V0 = c.V0 ^ 1u;
	ram.WriteU16(c.S2 + 20u, unchecked((ushort)(c.V0)));
	c.V0 = 2147942400u;
	// If that global word is zero, the routine at 0x801C39E4 is not consulted. The frame is set to
	// 6 and the entity goes back to walking.
	c.V0 = ram.ReadU32(c.V0 + 11924u);
	if (c.V0 != 0u) goto step_slide_check_player;
	c.V0 = 0x6u;
	goto step_slide_set_anim;
	step_slide_check_player:
	c.V0 = 0x6u;
	c.RA = 0x801D3A94u;
	// A result below 128 from 0x801C39E4 sets frame 1 and calls 0x801C4578 with 5 (attack).
	// Otherwise the frame is set to 6 and the entity walks again.
	Dispatcher.Call(c, m, 0x801C39E4u);
	c.V0 = unchecked((uint)((int)(c.V0) < 128 ? 1 : 0));
	if (c.V0 != 0u) goto step_slide_player_near;
	c.V0 = 0x1u;
	c.V0 = 0x6u;
	goto step_slide_set_anim;
	step_slide_player_near:
	c.V0 = 0x1u;
	ram.WriteU16(c.S2 + 86u, unchecked((ushort)(c.V0)));
	c.A0 = 5u;
	c.RA = 0x801D3AACu;
	Dispatcher.Call(c, m, 0x801C4578u);
	goto update_hitbox;
	step_slide_set_anim:
	ram.WriteU16(c.S2 + 86u, unchecked((ushort)(c.V0)));
	goto set_step_walk;
	step_attack:
	c.V1 = ram.ReadU16(c.S2 + 46u);
	c.V0 = unchecked((uint)(c.V1 < 6u ? 1 : 0));
	if (c.V0 != 0u) goto step_attack_dispatch;
	c.V0 = c.V1 << 2;
	goto update_hitbox;
	step_attack_dispatch:
	c.V0 = c.V1 << 2;
	c.At = 2149318656u;
	c.At = c.At + c.V0;
	c.V0 = ram.ReadU32(c.At - 4908u);
	// The loaded word is matched against the code addresses of the labels below, and control jumps
	// to the label with that address.
	switch (c.V0)
	{
		case 0x801D3AECu: goto loc_801D3AEC;
		case 0x801D3B1Cu: goto loc_801D3B1C;
		case 0x801D3BD0u: goto loc_801D3BD0;
		case 0x801D3C04u: goto loc_801D3C04;
		case 0x801D3C60u: goto loc_801D3C60;
		case 0x801D3D0Cu: goto loc_801D3D0C;
		case 0x801D43CCu: goto loc_801D43CC;
		case 0x801D4528u: goto loc_801D4528;
		case 0x801D454Cu: goto loc_801D454C;
		case 0x801D4568u: goto loc_801D4568;
		case 0x801D48F4u: goto loc_801D48F4;
		case 0x801D4A34u: goto loc_801D4A34;
		case 0x801D4B90u: goto loc_801D4B90;
	}
	// A table word that matches no label is called through the dispatcher, and the method returns
	// at once.
	Dispatcher.Call(c, m, c.V0);
	return;
	loc_801D3AEC:
	c.V0 = ram.ReadU16(c.S2 + 20u);
	if (c.V0 == 0u) goto backstep_right;
	c.V0 = 0xFFFD0000u;
	goto backstep_speed;
	backstep_right:
	c.V0 = 0xFFFD0000u;
	c.V0 = 0x20000u;
	backstep_speed:
	c.V0 = c.V0 | 0x8000u;
	ram.WriteU32(c.S2 + 8u, c.V0);
	c.V0 = ram.ReadU16(c.S2 + 46u);
	c.V1 = 16u;
	ram.WriteU16(c.S2 + 128u, unchecked((ushort)(c.V1)));
	c.V0 = c.V0 + 1u;
	ram.WriteU16(c.S2 + 46u, unchecked((ushort)(c.V0)));
	loc_801D3B1C:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 10312u;
	c.A1 = c.S2;
	c.RA = 0x801D3B2Cu;
	TE1_AnimateEntity(c, m);
	if (c.V0 != 0u) goto backstep_move;
	c.A0 = 0x791u;
	c.RA = 0x801D3B3Cu;
	TE1_PlaySfxPositional(c, m);
	backstep_move:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 10304u;
	c.RA = 0x801D3B4Cu;
	TE1_UnkCollisionFunc2(c, m);
	// The timer counts down once per frame while it is non-zero. When it is zero, 0x801C39E4 is
	// checked each frame instead.
	c.V0 = unchecked((uint)(short)(ram.ReadU16(c.S2 + 128u)));
	if (c.V0 == 0u) goto backstep_timer_done;
	c.V1 = c.V0;
	goto backstep_timer_tick;
	backstep_timer_done:
	c.V1 = c.V0;
	c.RA = 0x801D3B64u;
	Dispatcher.Call(c, m, 0x801C39E4u);
	c.V0 = unchecked((uint)((int)(c.V0) < 80 ? 1 : 0));
	// A result below 80 sets substep +46 to 2, so the table's third entry runs on the next frame.
	// The distance test runs in both cases.
	if (c.V0 != 0u) goto backstep_player_near;
	c.V0 = 0x2u;
	goto backstep_distance;
	backstep_player_near:
	c.V0 = 0x2u;
	ram.WriteU16(c.S2 + 46u, unchecked((ushort)(c.V0)));
	goto backstep_distance;
	backstep_timer_tick:
	c.V0 = c.V1 - 1u;
	ram.WriteU16(c.S2 + 128u, unchecked((ushort)(c.V0)));
	backstep_distance:
	c.V0 = unchecked((uint)(short)(ram.ReadU16(c.S2 + 2u)));
	c.V1 = 2147942400u;
	c.V1 = unchecked((uint)(short)(ram.ReadU16(c.V1 + 11070u)));
	c.A0 = ram.ReadU16(c.S2 + 20u);
	if (c.A0 != 0u) goto backstep_facing_left;
	c.V1 = c.V0 + c.V1;
	goto distance_facing_right;
	backstep_facing_left:
	c.V1 = c.V0 + c.V1;
	distance_facing_left:
	c.V0 = unchecked((uint)(short)(ram.ReadU16(c.S2 + 132u)));
	c.V1 = c.V0 - c.V1;
	goto distance_check;
	distance_facing_right:
	c.V0 = unchecked((uint)(short)(ram.ReadU16(c.S2 + 132u)));
	c.V1 = c.V1 - c.V0;
	distance_check:
	c.V0 = unchecked((uint)((int)(c.V1) < 113 ? 1 : 0));
	if (c.V0 != 0u) goto update_hitbox;
	c.A0 = 3u;
	c.RA = 0x801D3BC8u;
	Dispatcher.Call(c, m, 0x801C4578u);
	goto update_hitbox;
	loc_801D3BD0:
	c.V1 = ram.ReadU16(c.S2 + 20u);
	c.V0 = 0xFFFD0000u;
	ram.WriteU32(c.S2 + 12u, c.V0);
	if (c.V1 != 0u) goto jump_left;
	c.V0 = 0x30000u;
	goto jump_speed;
	jump_left:
	c.V0 = 0x30000u;
	c.V0 = 0xFFFC0000u;
	jump_speed:
	c.V0 = c.V0 | 0x8000u;
	ram.WriteU32(c.S2 + 8u, c.V0);
	c.V0 = ram.ReadU16(c.S2 + 46u);
	c.V1 = 15u;
	ram.WriteU16(c.S2 + 86u, unchecked((ushort)(c.V1)));
	c.V0 = c.V0 + 1u;
	ram.WriteU16(c.S2 + 46u, unchecked((ushort)(c.V0)));
	loc_801D3C04:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 10288u;
	c.RA = 0x801D3C14u;
	TE1_UnkCollisionFunc3(c, m);
	c.V1 = 0xFFFF0000u;
	c.V0 = ram.ReadU32(c.S2 + 12u);
	c.V1 = c.V1 | 0x4000u;
	// Adds 0x2800 to +12 each frame. Starting from −0x30000, the value passes −0xC000 on the 15th
	// add, which switches the frame to 16. It passes 0xC000 on the 25th add, which sets frame 17
	// and advances the substep.
	c.V0 = c.V0 + 10240u;
	c.V1 = unchecked((uint)((int)(c.V1) < (int)(c.V0) ? 1 : 0));
	if (c.V1 != 0u) goto jump_rising;
	// The new +12 is stored on both paths; only the frame write depends on the −0xC000 test.
	ram.WriteU32(c.S2 + 12u, c.V0);
	goto jump_check_fall;
	jump_rising:
	ram.WriteU32(c.S2 + 12u, c.V0);
	c.V0 = 0x10u;
	ram.WriteU16(c.S2 + 86u, unchecked((ushort)(c.V0)));
	jump_check_fall:
	c.V1 = ram.ReadU32(c.S2 + 12u);
	c.V0 = 0xC000u;
	c.V0 = unchecked((uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0));
	if (c.V0 != 0u) goto jump_landing;
	c.V1 = 0x11u;
	goto update_hitbox;
	jump_landing:
	c.V1 = 0x11u;
	c.V0 = ram.ReadU16(c.S2 + 46u);
	ram.WriteU16(c.S2 + 86u, unchecked((ushort)(c.V1)));
	c.V0 = c.V0 + 1u;
	ram.WriteU16(c.S2 + 46u, unchecked((ushort)(c.V0)));
	goto update_hitbox;
	loc_801D3C60:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 10288u;
	c.RA = 0x801D3C70u;
	TE1_UnkCollisionFunc3(c, m);
	c.V0 = c.V0 & 1u;
	if (c.V0 == 0u) goto update_hitbox;
	c.V0 = 2147745792u;
	// Landing calls through a function pointer stored at 0x80040000−14632 with A0 = 0x645. The
	// death branch uses the same pointer with 0x65E.
	c.V0 = ram.ReadU32(c.V0 - 14632u);
	c.A0 = 0x645u;
	c.RA = 0x801D3C90u;
	Dispatcher.Call(c, m, c.V0);
	c.V0 = ram.ReadU16(c.S2 + 20u);
	if (c.V0 != 0u) goto land_puff_left;
	c.A0 = c.S2;
	goto land_puff_right;
	land_puff_left:
	c.A0 = c.S2;
	c.A1 = 0x5u;
	c.A2 = 0x3u;
	c.A3 = 0xFFFFFFFCu;
	c.V0 = 0x28u;
	ram.WriteU32(c.SP + 16u, c.V0);
	c.V0 = 0x4u;
	goto land_puff_spawn;
	land_puff_right:
	c.A1 = 0x5u;
	c.A2 = 0x3u;
	c.A3 = 0x4u;
	c.V0 = 0x28u;
	ram.WriteU32(c.SP + 16u, c.V0);
	c.V0 = 0xFFFFFFFCu;
	land_puff_spawn:
	ram.WriteU32(c.SP + 20u, 0u);
	ram.WriteU32(c.SP + 24u, c.V0);
	c.RA = 0x801D3CE0u;
	TE1_EntityGreyPuffSpawner(c, m);
	// After the landing puff, the walk speed rule is applied again and func_801C4598 is called
	// with 5.
	c.V0 = ram.ReadU16(c.S2 + 20u);
	if (c.V0 == 0u) goto land_right_speed;
	c.V0 = 0xFFFD0000u;
	goto land_speed;
	land_right_speed:
	c.V0 = 0xFFFD0000u;
	c.V0 = 0x20000u;
	land_speed:
	c.V0 = c.V0 | 0x8000u;
	ram.WriteU32(c.S2 + 8u, c.V0);
	c.A0 = 0x5u;
	c.RA = 0x801D3D04u;
	func_801C4598(c, m);
	goto update_hitbox;
	loc_801D3D0C:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 10304u;
	c.RA = 0x801D3D1Cu;
	TE1_UnkCollisionFunc2(c, m);
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 10348u;
	c.A1 = c.S2;
	c.RA = 0x801D3D2Cu;
	TE1_AnimateEntity(c, m);
	if (c.V0 != 0u) goto update_hitbox;
	set_step_walk:
	c.A0 = 0x2u;
	c.RA = 0x801D3D3Cu;
	Dispatcher.Call(c, m, 0x801C4578u);
	goto update_hitbox;
	step_death:
	c.S0 = 0u;
	c.S4 = 2148007936u;
	c.S4 = c.S4 - 11512u;
	c.S3 = 0u;
	death_shards:
	Interrupts.Poll(c, m);
	c.A0 = c.S4;
	c.A1 = c.S4 + 6016u;
	c.RA = 0x801D3D60u;
	TE1_AllocEntity(c, m);
	c.S1 = c.V0;
	// A zero from AllocEntity means no slot was free. That piece is skipped but the loop still
	// counts it, so at most three shards appear.
	if (c.S1 != 0u) goto death_shard_alloc;
	c.A0 = 0x2u;
	goto death_shard_next;
	death_shard_alloc:
	c.A0 = 0x2u;
	c.A1 = c.S2;
	c.A2 = c.S1;
	c.RA = 0x801D3D78u;
	TE1_CreateEntityFromEntity(c, m);
	// The first halfword of each pair moves the shard's x away from the knight: it is subtracted
	// when facing is non-zero and added otherwise. The second halfword is always added to y (+6).
	c.V0 = ram.ReadU16(c.S2 + 20u);
	if (c.V0 == 0u) goto death_shard_right;
	c.V0 = ram.ReadU16(c.S1 + 2u);
	c.At = 2149056512u;
	c.At = c.At + c.S3;
	c.V1 = ram.ReadU16(c.At + 10492u);
	c.V0 = c.V0 - c.V1;
	goto death_shard_position;
	death_shard_right:
	c.V0 = ram.ReadU16(c.S1 + 2u);
	c.At = 2149056512u;
	c.At = c.At + c.S3;
	c.V1 = ram.ReadU16(c.At + 10492u);
	c.V0 = c.V0 + c.V1;
	death_shard_position:
	ram.WriteU16(c.S1 + 2u, unchecked((ushort)(c.V0)));
	c.V0 = ram.ReadU16(c.S1 + 6u);
	c.At = 2149056512u;
	c.At = c.At + c.S3;
	c.A0 = ram.ReadU16(c.At + 10494u);
	c.V1 = 0x3u;
	// Each shard is created with id 2 and gets 3 in its +48.
	ram.WriteU16(c.S1 + 48u, unchecked((ushort)(c.V1)));
	c.V0 = c.V0 + c.A0;
	ram.WriteU16(c.S1 + 6u, unchecked((ushort)(c.V0)));
	death_shard_next:
	c.S0 = c.S0 + 1u;
	c.V0 = unchecked((uint)((int)(c.S0) < 3 ? 1 : 0));
	if (c.V0 == 0u) goto death_shards_done;
	c.S3 = c.S3 + 4u;
	goto death_shards;
	death_shards_done:
	c.S3 = c.S3 + 4u;
	// The second loop spawns 13 entities of id 0x42, numbered 0–12 through +48. Each copies the
	// knight's facing and the words at +8 and +12.
	c.S0 = 0u;
	c.S3 = 2148007936u;
	c.S3 = c.S3 - 11512u;
	c.A0 = c.S3;
	death_parts:
	Interrupts.Poll(c, m);
	c.A1 = c.S3 + 6016u;
	c.RA = 0x801D3E04u;
	TE1_AllocEntity(c, m);
	c.S1 = c.V0;
	if (c.S1 != 0u) goto death_part_alloc;
	c.A0 = 0x42u;
	goto death_part_next;
	death_part_alloc:
	c.A0 = 0x42u;
	c.A1 = c.S2;
	c.A2 = c.S1;
	c.RA = 0x801D3E1Cu;
	TE1_CreateEntityFromEntity(c, m);
	ram.WriteU16(c.S1 + 48u, unchecked((ushort)(c.S0)));
	c.V0 = ram.ReadU16(c.S2 + 20u);
	ram.WriteU16(c.S1 + 20u, unchecked((ushort)(c.V0)));
	c.V0 = ram.ReadU32(c.S2 + 8u);
	ram.WriteU32(c.S1 + 8u, c.V0);
	c.V0 = ram.ReadU32(c.S2 + 12u);
	ram.WriteU32(c.S1 + 12u, c.V0);
	death_part_next:
	c.S0 = c.S0 + 1u;
	c.V0 = unchecked((uint)((int)(c.S0) < 13 ? 1 : 0));
	if (c.V0 == 0u) goto death_parts_done;
	// A0 is reloaded with the allocation start each pass, because the calls inside the loop
	// overwrite it.
	c.A0 = c.S3;
	goto death_parts;
	death_parts_done:
	c.A0 = c.S3;
	c.V0 = 2147745792u;
	// Once all pieces exist, the global function pointer is called with 0x65E and the knight is
	// destroyed. The code jumps past update_hitbox, so the freed record is not written again.
	c.V0 = ram.ReadU32(c.V0 - 14632u);
	c.A0 = 0x65Eu;
	c.RA = 0x801D3E68u;
	Dispatcher.Call(c, m, c.V0);
	c.A0 = c.S2;
	c.RA = 0x801D3E70u;
	TE1_DestroyEntity(c, m);
	goto restore_knight;
	step_debug:
	c.A1 = unchecked((uint)(short)(ram.ReadU16(c.S2 + 86u)));
	c.A0 = 2149318656u;
	c.A0 = c.A0 - 4924u;
	c.RA = 0x801D3E8Cu;
	SoTN_main.FntPrint(c, m);
	c.V0 = 2148073472u;
	// Bit 128 of the global halfword raises the frame by one. +48 latches the press, so holding
	// the bit changes the frame only once. A latched press returns before the bit 32 test.
	c.V0 = ram.ReadU16(c.V0 + 28488u);
	c.V0 = c.V0 & 128u;
	if (c.V0 == 0u) goto debug_next_released;
	c.V0 = ram.ReadU16(c.S2 + 48u);
	if (c.V0 != 0u) goto update_hitbox;
	c.V0 = ram.ReadU16(c.S2 + 86u);
	c.V1 = ram.ReadU16(c.S2 + 48u);
	c.V0 = c.V0 + 1u;
	c.V1 = c.V1 | 1u;
	ram.WriteU16(c.S2 + 86u, unchecked((ushort)(c.V0)));
	ram.WriteU16(c.S2 + 48u, unchecked((ushort)(c.V1)));
	goto debug_prev;
	debug_next_released:
	ram.WriteU16(c.S2 + 48u, unchecked((ushort)(0u)));
	debug_prev:
	c.V0 = 2148073472u;
	c.V0 = ram.ReadU16(c.V0 + 28488u);
	c.V0 = c.V0 & 32u;
	if (c.V0 == 0u) goto debug_prev_released;
	c.V0 = ram.ReadU16(c.S2 + 46u);
	if (c.V0 != 0u) goto update_hitbox;
	c.V0 = ram.ReadU16(c.S2 + 86u);
	c.V1 = ram.ReadU16(c.S2 + 46u);
	c.V0 = c.V0 - 1u;
	c.V1 = c.V1 | 1u;
	ram.WriteU16(c.S2 + 86u, unchecked((ushort)(c.V0)));
	ram.WriteU16(c.S2 + 46u, unchecked((ushort)(c.V1)));
	goto update_hitbox;
	debug_prev_released:
	ram.WriteU16(c.S2 + 46u, unchecked((ushort)(0u)));
	update_hitbox:
	c.A0 = ram.ReadU16(c.S2 + 86u);
	c.V1 = 2149056512u;
	c.V1 = c.V1 + 10364u;
	c.V0 = c.A0 - 0xBu;
	c.V0 = unchecked((uint)(c.V0 < 2u ? 1 : 0));
	if (c.V0 != 0u) goto hitbox_crouch;
	c.V0 = c.A0 - 0xDu;
	goto hitbox_check_jump;
	hitbox_crouch:
	c.V0 = c.A0 - 0xDu;
	c.V1 = c.V1 + 4u;
	hitbox_check_jump:
	c.V0 = unchecked((uint)(c.V0 < 2u ? 1 : 0));
	if (c.V0 == 0u) goto hitbox_apply;
	c.V1 = c.V1 + 8u;
	hitbox_apply:
	c.V0 = ram.ReadU8(c.V1);
	c.V1 = c.V1 + 1u;
	c.V0 = c.V0 << 24;
	c.V0 = unchecked((uint)((int)(c.V0)>>24));
	ram.WriteU16(c.S2 + 16u, unchecked((ushort)(c.V0)));
	c.V0 = ram.ReadU8(c.V1);
	c.V1 = c.V1 + 1u;
	c.V0 = c.V0 << 24;
	c.V0 = unchecked((uint)((int)(c.V0)>>24));
	ram.WriteU16(c.S2 + 18u, unchecked((ushort)(c.V0)));
	c.V0 = ram.ReadU8(c.V1);
	ram.WriteU8(c.S2 + 70u, unchecked((byte)(c.V0)));
	c.V0 = ram.ReadU8(c.V1 + 1u);
	ram.WriteU8(c.S2 + 71u, unchecked((byte)(c.V0)));
	restore_knight:
	c.RA = ram.ReadU32(c.SP + 60u);
	c.S4 = ram.ReadU32(c.SP + 56u);
	c.S3 = ram.ReadU32(c.SP + 52u);
	c.S2 = ram.ReadU32(c.SP + 48u);
	c.S1 = ram.ReadU32(c.SP + 44u);
	c.S0 = ram.ReadU32(c.SP + 40u);
	c.SP = c.SP + 64u;
	return;
	loc_801D43CC:
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 2948u;
	c.RA = 0x801D43DCu;
	TE1_InitializeEntity(c, m);
	c.A0 = 0x1u;
	c.V0 = 0x1u;
	ram.WriteU16(c.S4 + 86u, unchecked((ushort)(c.V0)));
	c.V0 = 0x30u;
	ram.WriteU8(c.S4 + 24u, unchecked((byte)(c.V0)));
	c.V0 = 0x4u;
	ram.WriteU16(c.S4 + 16u, unchecked((ushort)(0u)));
	ram.WriteU16(c.S4 + 18u, unchecked((ushort)(c.V0)));
	c.V0 = 2147745792u;
	// Calls a global function pointer with A0 = A1 = 1 and sign-extends its 16-bit result. −1
	// destroys the entity at once.
	c.V0 = ram.ReadU32(c.V0 - 14668u);
	c.A1 = 0x1u;
	c.RA = 0x801D4410u;
	Dispatcher.Call(c, m, c.V0);
	c.V0 = c.V0 << 16;
	c.A1 = unchecked((uint)((int)(c.V0)>>16));
	c.V0 = 0xFFFFFFFFu;
	if (c.A1 == c.V0) goto init_failed;
	c.V0 = c.A1 << 1;
	goto init_ok;
	init_failed:
	c.V0 = c.A1 << 1;
	c.A0 = c.S4;
	c.RA = 0x801D442Cu;
	TE1_DestroyEntity(c, m);
	goto restore_all;
	init_ok:
	c.V0 = c.V0 + c.A1;
	c.V0 = c.V0 << 2;
	c.V0 = c.V0 + c.A1;
	c.V0 = c.V0 << 2;
	c.V1 = 2148007936u;
	c.V1 = c.V1 + 27292u;
	c.A0 = c.V0 + c.V1;
	c.S1 = c.S4 + 188u;
	c.S0 = 0u;
	c.S2 = c.S4 + 236u;
	c.V0 = ram.ReadU32(c.S4 + 52u);
	c.V1 = 0x800000u;
	// +100 keeps the index and +124 the record pointer, which later code reads back. Bit 0x800000
	// is then set in the flags at +52.
	ram.WriteU32(c.S4 + 100u, c.A1);
	ram.WriteU32(c.S4 + 124u, c.A0);
	c.V0 = c.V0 | c.V1;
	ram.WriteU32(c.S4 + 52u, c.V0);
	c.V0 = 0x2u;
	// Fixed bytes and halfwords are written into the new record before any child is created.
	ram.WriteU8(c.A0 + 13u, unchecked((byte)(c.V0)));
	ram.WriteU8(c.A0 + 12u, unchecked((byte)(c.V0)));
	c.V0 = 0xC0u;
	ram.WriteU8(c.A0 + 6u, unchecked((byte)(c.V0)));
	ram.WriteU8(c.A0 + 5u, unchecked((byte)(c.V0)));
	ram.WriteU8(c.A0 + 4u, unchecked((byte)(c.V0)));
	c.V0 = 0xC0u;
	ram.WriteU16(c.A0 + 38u, unchecked((ushort)(c.V0)));
	c.V0 = 0xAu;
	ram.WriteU16(c.A0 + 50u, unchecked((ushort)(c.V0)));
	init_links:
	Interrupts.Poll(c, m);
	c.A0 = 0x45u;
	c.A1 = c.S1;
	c.RA = 0x801D44ACu;
	TE1_CreateEntityFromCurrentEntity(c, m);
	ram.WriteU16(c.S2, unchecked((ushort)(c.S0)));
	c.At = 2149056512u;
	c.At = c.At + c.S0;
	c.V0 = ram.ReadU8(c.At + 10660u);
	c.S1 = c.S1 + 188u;
	c.V0 = c.V0 << 8;
	c.V0 = c.S0 | c.V0;
	c.S0 = c.S0 + 1u;
	ram.WriteU16(c.S2, unchecked((ushort)(c.V0)));
	c.V0 = unchecked((uint)((int)(c.S0) < 6 ? 1 : 0));
	if (c.V0 == 0u) goto init_links_done;
	c.S2 = c.S2 + 188u;
	goto init_links;
	init_links_done:
	c.S2 = c.S2 + 188u;
	c.S0 = 0u;
	init_tail:
	Interrupts.Poll(c, m);
	c.A0 = 0x46u;
	c.A1 = c.S1;
	c.RA = 0x801D44ECu;
	TE1_CreateEntityFromCurrentEntity(c, m);
	ram.WriteU16(c.S1 + 48u, unchecked((ushort)(c.S0)));
	c.S0 = c.S0 + 1u;
	c.V0 = unchecked((uint)((int)(c.S0) < 4 ? 1 : 0));
	if (c.V0 == 0u) goto init_tail_done;
	c.S1 = c.S1 + 188u;
	goto init_tail;
	init_tail_done:
	c.S1 = c.S1 + 188u;
	c.A0 = 0x2u;
	c.RA = 0x801D4508u;
	// After setup, 0x801C4578 is called with 2. Both timers at +130 and +150 start at 0x40. Byte
	// +134 = 6 and +135 = 4 feed the attack pick and the tail spacing.
	Dispatcher.Call(c, m, 0x801C4578u);
	c.V0 = 0x40u;
	ram.WriteU16(c.S4 + 130u, unchecked((ushort)(c.V0)));
	ram.WriteU16(c.S4 + 150u, unchecked((ushort)(c.V0)));
	c.V0 = 0x6u;
	ram.WriteU8(c.S4 + 134u, unchecked((byte)(c.V0)));
	c.V0 = 0x4u;
	ram.WriteU8(c.S4 + 135u, unchecked((byte)(c.V0)));
	goto loc_801D4B90;
	loc_801D4528:
	c.RA = 0x801D4530u;
	// This entry calls 0x801C4578 with 3 once the result of 0x801C39E4 drops below 96.
	Dispatcher.Call(c, m, 0x801C39E4u);
	c.V0 = unchecked((uint)((int)(c.V0) < 96 ? 1 : 0));
	if (c.V0 == 0u) goto loc_801D4B90;
	c.A0 = 0x3u;
	c.RA = 0x801D4544u;
	Dispatcher.Call(c, m, 0x801C4578u);
	goto loc_801D4B90;
	loc_801D454C:
	c.A0 = 0x6u;
	c.RA = 0x801D4554u;
	Dispatcher.Call(c, m, 0x801C4578u);
	c.RA = 0x801D455Cu;
	TE1_GetSideToPlayer(c, m);
	c.V0 = c.V0 & 1u;
	ram.WriteU8(c.S4 + 132u, unchecked((byte)(c.V0)));
	goto loc_801D4B90;
	loc_801D4568:
	c.V0 = ram.ReadU16(c.S4 + 46u);
	if (c.V0 != 0u) goto hover_follow;
	c.RA = 0x801D4580u;
	Random_te1(c, m);
	c.V1 = ram.ReadU8(c.S4 + 132u);
	if (c.V1 != 0u) goto hover_angle_left;
	c.FP = c.V0 << 1;
	goto hover_angle_right;
	hover_angle_left:
	c.FP = c.V0 << 1;
	c.FP = c.FP + 256u;
	goto hover_aim;
	hover_angle_right:
	c.FP = c.FP + 1280u;
	hover_aim:
	c.A0 = c.FP;
	c.RA = 0x801D45A4u;
	SoTN_main.rcos(c, m);
	// v×2+v then <<5 multiplies by 96, and >>12 removes the 4096 scale of rcos/rsin. An angle with
	// rcos = 4096 gives an x offset of 96. The y offset is negated.
	c.V1 = c.V0 << 1;
	c.V1 = c.V1 + c.V0;
	c.V1 = c.V1 << 5;
	c.S3 = unchecked((uint)((int)(c.V1)>>12));
	c.A0 = c.FP;
	c.RA = 0x801D45BCu;
	SoTN_main.rsin(c, m);
	c.V1 = c.V0 << 1;
	c.V1 = c.V1 + c.V0;
	c.V1 = c.V1 << 5;
	c.V1 = 0u - c.V1;
	c.S5 = unchecked((uint)((int)(c.V1)>>12));
	c.V0 = 2147942400u;
	// The offsets are added to the halfwords at global 11914 and 11918, which are the +2 and +6
	// fields of the entity passed to GetAngleBetweenEntities at 11912. The result is stored at
	// +8/+10 of the record at +124.
	c.V0 = ram.ReadU16(c.V0 + 11914u);
	c.A0 = ram.ReadU32(c.S4 + 124u);
	c.V0 = c.V0 + c.S3;
	ram.WriteU16(c.A0 + 8u, unchecked((ushort)(c.V0)));
	c.V0 = c.V0 << 16;
	c.V1 = 2147942400u;
	c.V1 = ram.ReadU16(c.V1 + 11918u);
	c.S3 = unchecked((uint)((int)(c.V0)>>16));
	c.V1 = c.V1 + c.S5;
	c.V0 = c.V1 << 16;
	c.S5 = unchecked((uint)((int)(c.V0)>>16));
	ram.WriteU16(c.A0 + 10u, unchecked((ushort)(c.V1)));
	c.A0 = unchecked((uint)(short)(ram.ReadU16(c.S4 + 6u)));
	c.A1 = unchecked((uint)(short)(ram.ReadU16(c.S4 + 2u)));
	c.A0 = c.S5 - c.A0;
	c.A1 = c.S3 - c.A1;
	c.RA = 0x801D4618u;
	// Heads for that point: +8 = rcos×12 and +12 = rsin×12, so an exact cardinal direction gives
	// 49152 (0xC000). The timer +128 is set to 0x80 and the substep advances.
	SoTN_main.ratan2(c, m);
	c.FP = c.V0;
	c.A0 = c.FP;
	c.RA = 0x801D4624u;
	SoTN_main.rcos(c, m);
	c.A0 = c.FP;
	c.V1 = c.V0 << 1;
	c.V1 = c.V1 + c.V0;
	c.V1 = c.V1 << 2;
	ram.WriteU32(c.S4 + 8u, c.V1);
	c.RA = 0x801D463Cu;
	SoTN_main.rsin(c, m);
	c.V1 = c.V0 << 1;
	c.V1 = c.V1 + c.V0;
	c.V0 = ram.ReadU16(c.S4 + 46u);
	c.V1 = c.V1 << 2;
	ram.WriteU32(c.S4 + 12u, c.V1);
	c.V1 = 0x80u;
	ram.WriteU16(c.S4 + 128u, unchecked((ushort)(c.V1)));
	c.V0 = c.V0 + 1u;
	ram.WriteU16(c.S4 + 46u, unchecked((ushort)(c.V0)));
	hover_follow:
	c.RA = 0x801D4668u;
	// Every hover frame calls func_801C3A98 first.
	func_801C3A98(c, m);
	c.A0 = ram.ReadU32(c.S4 + 124u);
	c.V1 = unchecked((uint)(short)(ram.ReadU16(c.S4 + 2u)));
	c.V0 = unchecked((uint)(short)(ram.ReadU16(c.S4 + 6u)));
	c.A1 = unchecked((uint)(short)(ram.ReadU16(c.A0 + 8u)));
	c.A0 = unchecked((uint)(short)(ram.ReadU16(c.A0 + 10u)));
	// Ends the hover leg when both axis gaps to the stored point are under 8. The +128 timer is
	// decremented only when the point is not yet reached, and a zero timer also ends the leg.
	c.S3 = c.A1 - c.V1;
	c.S5 = c.A0 - c.V0;
	if (unchecked((int)(c.S3) >= 0)) goto hover_abs_y;
	c.S3 = 0u - c.S3;
	hover_abs_y:
	if (unchecked((int)(c.S5) >= 0)) goto hover_near_target;
	c.S5 = 0u - c.S5;
	hover_near_target:
	c.V0 = unchecked((uint)((int)(c.S3) < 8 ? 1 : 0));
	if (c.V0 != 0u) goto hover_x_close;
	c.V0 = unchecked((uint)((int)(c.S5) < 8 ? 1 : 0));
	goto hover_timer;
	hover_x_close:
	c.V0 = unchecked((uint)((int)(c.S5) < 8 ? 1 : 0));
	if (c.V0 != 0u) goto hover_reached;
	hover_timer:
	c.V0 = ram.ReadU16(c.S4 + 128u);
	c.V0 = c.V0 - 1u;
	ram.WriteU16(c.S4 + 128u, unchecked((ushort)(c.V0)));
	c.V0 = c.V0 << 16;
	if (c.V0 != 0u) goto hover_player_distance;
	hover_reached:
	ram.WriteU16(c.S4 + 46u, unchecked((ushort)(0u)));
	hover_player_distance:
	c.V0 = 2147942400u;
	// The mirrored distance is the global x minus this x, negated when +132 is non-zero. Larger
	// values mean the entity sits farther on its chosen side.
	c.V0 = unchecked((uint)(short)(ram.ReadU16(c.V0 + 11914u)));
	c.V1 = unchecked((uint)(short)(ram.ReadU16(c.S4 + 2u)));
	c.A0 = ram.ReadU8(c.S4 + 132u);
	if (c.A0 != 0u) goto hover_mirror_distance;
	c.S3 = c.V0 - c.V1;
	goto hover_far_check;
	hover_mirror_distance:
	c.S3 = c.V0 - c.V1;
	c.S3 = 0u - c.S3;
	hover_far_check:
	c.V0 = unchecked((uint)((int)(c.S3) < 129 ? 1 : 0));
	if (c.V0 == 0u) goto hover_too_far;
	c.V0 = unchecked((uint)((int)(c.S3) < 64 ? 1 : 0));
	goto hover_near_check;
	hover_too_far:
	c.V0 = unchecked((uint)((int)(c.S3) < 64 ? 1 : 0));
	c.V0 = ram.ReadU8(c.S4 + 132u);
	if (c.V0 == 0u) goto hover_too_far_right;
	ram.WriteU32(c.S4 + 12u, 0u);
	c.V0 = 0xFFFF0000u;
	c.V0 = c.V0 | 0x4000u;
	goto hover_too_far_speed;
	hover_too_far_right:
	ram.WriteU32(c.S4 + 12u, 0u);
	c.V0 = 0xC000u;
	hover_too_far_speed:
	ram.WriteU32(c.S4 + 8u, c.V0);
	c.V0 = unchecked((uint)((int)(c.S3) < 64 ? 1 : 0));
	hover_near_check:
	if (c.V0 != 0u) goto hover_too_near;
	c.V0 = 0x40u;
	goto hover_reset_timer;
	hover_too_near:
	c.V0 = 0x40u;
	c.V0 = ram.ReadU8(c.S4 + 132u);
	if (c.V0 == 0u) goto hover_too_near_right;
	ram.WriteU32(c.S4 + 12u, 0u);
	c.V0 = 0xC000u;
	goto hover_too_near_speed;
	hover_too_near_right:
	ram.WriteU32(c.S4 + 12u, 0u);
	c.V0 = 0xFFFF0000u;
	c.V0 = c.V0 | 0x4000u;
	hover_too_near_speed:
	ram.WriteU32(c.S4 + 8u, c.V0);
	c.V0 = ram.ReadU16(c.S4 + 130u);
	c.V0 = c.V0 - 1u;
	ram.WriteU16(c.S4 + 130u, unchecked((ushort)(c.V0)));
	c.V0 = c.V0 << 16;
	if (c.V0 != 0u) goto hover_attack_timer;
	c.A0 = 0x5u;
	c.RA = 0x801D4774u;
	Dispatcher.Call(c, m, 0x801C4578u);
	goto hover_attack_timer;
	hover_reset_timer:
	ram.WriteU16(c.S4 + 130u, unchecked((ushort)(c.V0)));
	hover_attack_timer:
	c.V0 = ram.ReadU8(c.S4 + 134u);
	if (c.V0 == 0u) goto loc_801D4B90;
	c.V0 = ram.ReadU16(c.S4 + 150u);
	c.V0 = c.V0 - 1u;
	ram.WriteU16(c.S4 + 150u, unchecked((ushort)(c.V0)));
	c.V0 = c.V0 << 16;
	if (c.V0 != 0u) goto loc_801D4B90;
	c.RA = 0x801D47B4u;
	Random_te1(c, m);
	c.V1 = c.V0 & 3u;
	c.V0 = 0x2u;
	if (c.V1 != c.V0) goto attack_not_aim;
	c.V0 = unchecked((uint)((int)(c.V1) < 3 ? 1 : 0));
	goto attack_aim;
	attack_not_aim:
	c.V0 = unchecked((uint)((int)(c.V1) < 3 ? 1 : 0));
	if (c.V0 == 0u) goto attack_spin_check;
	c.V0 = 0x3u;
	goto attack_low;
	attack_spin_check:
	c.V0 = 0x3u;
	if (c.V1 != c.V0) goto attack_none;
	c.V0 = 0x280u;
	goto attack_spin;
	attack_none:
	c.V0 = 0x280u;
	goto loc_801D4B90;
	attack_low:
	if (unchecked((int)(c.V1) >= 0)) goto attack_single;
	c.V0 = 0x100u;
	goto loc_801D4B90;
	attack_single:
	c.V0 = 0x100u;
	// Reloads +150 with 0x100 and takes a random value modulo byte +134. A zero divisor, or
	// 0x80000000/−1, hits Bios.Break.
	ram.WriteU16(c.S4 + 150u, unchecked((ushort)(c.V0)));
	c.RA = 0x801D47ECu;
	Random_te1(c, m);
	c.V1 = ram.ReadU8(c.S4 + 134u);
	if (c.V1 == 0u) goto attack_single_divided;
	if (c.V0 == 0x80000000u && c.V1 == 0xFFFFFFFFu) goto attack_single_overflow;
	c.LO = unchecked((uint)((int)(c.V0) / (int)(c.V1)));
	c.HI = unchecked((uint)((int)(c.V0) % (int)(c.V1)));
	goto attack_single_divided;
	attack_single_overflow:
	c.LO = 0x80000000u;
	c.HI = 0u;
	attack_single_divided:
	if (c.V1 != 0u) goto attack_single_check_overflow;
	Bios.Break(c, m);
	attack_single_check_overflow:
	c.At = 0xFFFFFFFFu;
	if (c.V1 != c.At) goto attack_single_no_overflow;
	c.At = 0x80000000u;
	if (c.V0 != c.At) goto attack_single_pick;
	Bios.Break(c, m);
	goto attack_single_pick;
	attack_single_no_overflow:
	c.At = 0x80000000u;
	attack_single_pick:
	c.V1 = c.HI;
	c.S1 = c.S4 + 188u;
	c.S0 = 0u;
	c.V1 = c.V1 + 1u;
	attack_single_loop:
	Interrupts.Poll(c, m);
	c.V0 = ram.ReadU32(c.S1 + 52u);
	c.V0 = c.V0 & 256u;
	if (c.V0 != 0u) goto attack_single_count;
	c.V1 = c.V1 - 1u;
	attack_single_count:
	if (c.V1 != 0u) goto attack_single_next;
	c.S0 = c.S0 + 1u;
	goto attack_single_picked;
	attack_single_next:
	c.S0 = c.S0 + 1u;
	c.V0 = unchecked((uint)((int)(c.S0) < 6 ? 1 : 0));
	if (c.V0 == 0u) goto attack_single_end;
	c.S1 = c.S1 + 188u;
	goto attack_single_loop;
	attack_single_end:
	c.S1 = c.S1 + 188u;
	attack_single_picked:
	c.V0 = 0x1u;
	ram.WriteU8(c.S1 + 148u, unchecked((byte)(c.V0)));
	goto loc_801D4B90;
	attack_aim:
	c.V0 = 0x180u;
	ram.WriteU16(c.S4 + 150u, unchecked((ushort)(c.V0)));
	c.A1 = 2147942400u;
	c.A1 = c.A1 + 11912u;
	c.A0 = c.S4;
	c.RA = 0x801D487Cu;
	TE1_GetAngleBetweenEntities(c, m);
	c.FP = c.V0;
	c.S0 = 0u;
	c.A0 = 0x3u;
	c.V1 = c.S4 + 332u;
	attack_aim_loop:
	Interrupts.Poll(c, m);
	c.S0 = c.S0 + 1u;
	ram.WriteU8(c.V1 + 4u, unchecked((byte)(c.A0)));
	ram.WriteU16(c.V1, unchecked((ushort)(c.FP)));
	c.V0 = unchecked((uint)((int)(c.S0) < 6 ? 1 : 0));
	if (c.V0 == 0u) goto attack_aim_done;
	c.V1 = c.V1 + 188u;
	goto attack_aim_loop;
	attack_aim_done:
	c.V1 = c.V1 + 188u;
	goto loc_801D4B90;
	attack_spin:
	ram.WriteU16(c.S4 + 150u, unchecked((ushort)(c.V0)));
	c.V1 = 0x40u;
	c.S0 = 0u;
	c.A1 = 0x5u;
	c.A0 = c.S4 + 338u;
	attack_spin_loop:
	Interrupts.Poll(c, m);
	c.V0 = ram.ReadU32(c.A0 - 98u);
	c.V0 = c.V0 & 256u;
	if (c.V0 == 0u) goto attack_spin_set;
	c.S0 = c.S0 + 1u;
	goto attack_spin_next;
	attack_spin_set:
	c.S0 = c.S0 + 1u;
	ram.WriteU16(c.A0, unchecked((ushort)(c.V1)));
	c.V1 = c.V1 + 64u;
	ram.WriteU8(c.A0 - 2u, unchecked((byte)(c.A1)));
	attack_spin_next:
	c.V0 = unchecked((uint)((int)(c.S0) < 6 ? 1 : 0));
	if (c.V0 == 0u) goto attack_spin_done;
	c.A0 = c.A0 + 188u;
	goto attack_spin_loop;
	attack_spin_done:
	c.A0 = c.A0 + 188u;
	goto loc_801D4B90;
	loc_801D48F4:
	c.V1 = ram.ReadU16(c.S4 + 46u);
	c.V0 = 0x1u;
	if (c.V1 != c.V0) goto retreat_not_1;
	c.V0 = unchecked((uint)((int)(c.V1) < 2 ? 1 : 0));
	goto retreat_move;
	retreat_not_1:
	c.V0 = unchecked((uint)((int)(c.V1) < 2 ? 1 : 0));
	if (c.V0 == 0u) goto retreat_check_2;
	if (c.V1 != 0u) goto retreat_other;
	c.A0 = 0x40u;
	goto retreat_start;
	retreat_other:
	c.A0 = 0x40u;
	goto loc_801D4B90;
	retreat_check_2:
	c.V0 = 0x2u;
	if (c.V1 != c.V0) goto loc_801D4B90;
	goto retreat_fall;
	retreat_start:
	c.V0 = unchecked((uint)(short)(ram.ReadU16(c.S4 + 6u)));
	c.A0 = c.A0 - c.V0;
	c.V0 = unchecked((uint)(short)(ram.ReadU16(c.S4 + 2u)));
	c.A1 = 0x80u;
	c.A1 = c.A1 - c.V0;
	c.RA = 0x801D494Cu;
	SoTN_main.ratan2(c, m);
	c.FP = c.V0;
	c.A0 = c.FP;
	c.RA = 0x801D4958u;
	SoTN_main.rcos(c, m);
	c.A0 = c.FP;
	c.V1 = c.V0 << 1;
	c.V1 = c.V1 + c.V0;
	c.V1 = c.V1 << 4;
	ram.WriteU32(c.S4 + 8u, c.V1);
	c.RA = 0x801D4970u;
	SoTN_main.rsin(c, m);
	c.V1 = c.V0 << 1;
	c.V1 = c.V1 + c.V0;
	c.V1 = c.V1 << 4;
	ram.WriteU32(c.S4 + 12u, c.V1);
	c.V1 = ram.ReadU16(c.S4 + 46u);
	c.V0 = ram.ReadU8(c.S4 + 132u);
	c.V1 = c.V1 + 1u;
	c.V0 = c.V0 ^ 1u;
	ram.WriteU8(c.S4 + 132u, unchecked((byte)(c.V0)));
	ram.WriteU16(c.S4 + 46u, unchecked((ushort)(c.V1)));
	goto loc_801D4B90;
	retreat_move:
	c.RA = 0x801D49A4u;
	func_801C3A98(c, m);
	// Substep 1 waits for x to cross 128 in the direction set by +132. On the crossing it sets +8
	// to 0x30000 or 0xFFFD0000 and advances the substep.
	c.V0 = ram.ReadU8(c.S4 + 132u);
	c.S3 = unchecked((uint)(short)(ram.ReadU16(c.S4 + 2u)));
	if (c.V0 != 0u) goto retreat_move_left;
	c.V0 = unchecked((uint)((int)(c.S3) < 129 ? 1 : 0));
	goto retreat_move_right;
	retreat_move_left:
	c.V0 = unchecked((uint)((int)(c.S3) < 129 ? 1 : 0));
	if (c.V0 == 0u) goto retreat_turn_left;
	c.V1 = 0x30000u;
	goto loc_801D4B90;
	retreat_turn_left:
	c.V1 = 0x30000u;
	c.V0 = ram.ReadU16(c.S4 + 46u);
	ram.WriteU32(c.S4 + 8u, c.V1);
	goto next_substep;
	retreat_move_right:
	c.V0 = unchecked((uint)((int)(c.S3) < 128 ? 1 : 0));
	if (c.V0 != 0u) goto retreat_turn_right;
	c.V1 = 0xFFFD0000u;
	goto loc_801D4B90;
	retreat_turn_right:
	c.V1 = 0xFFFD0000u;
	c.V0 = ram.ReadU16(c.S4 + 46u);
	ram.WriteU32(c.S4 + 8u, c.V1);
	goto next_substep;
	retreat_fall:
	c.RA = 0x801D49E8u;
	func_801C3A98(c, m);
	// Substep 2 adds 8192 to +12 each frame and calls 0x801C4578 with 6 once the mirrored distance
	// from the global x reaches 113.
	c.V0 = ram.ReadU32(c.S4 + 12u);
	c.V0 = c.V0 + 8192u;
	ram.WriteU32(c.S4 + 12u, c.V0);
	c.A0 = 2147942400u;
	c.A0 = unchecked((uint)(short)(ram.ReadU16(c.A0 + 11914u)));
	c.V0 = unchecked((uint)(short)(ram.ReadU16(c.S4 + 2u)));
	c.V1 = ram.ReadU8(c.S4 + 132u);
	if (c.V1 != 0u) goto retreat_fall_mirror;
	c.S3 = c.A0 - c.V0;
	goto retreat_fall_check;
	retreat_fall_mirror:
	c.S3 = c.A0 - c.V0;
	c.S3 = 0u - c.S3;
	retreat_fall_check:
	c.V0 = unchecked((uint)((int)(c.S3) < 113 ? 1 : 0));
	if (c.V0 != 0u) goto loc_801D4B90;
	c.A0 = 0x6u;
	c.RA = 0x801D4A2Cu;
	Dispatcher.Call(c, m, 0x801C4578u);
	goto loc_801D4B90;
	loc_801D4A34:
	c.V1 = ram.ReadU16(c.S4 + 46u);
	c.V0 = 0x1u;
	if (c.V1 != c.V0) goto dying_not_1;
	c.V0 = unchecked((uint)((int)(c.V1) < 2 ? 1 : 0));
	goto dying_fall;
	dying_not_1:
	c.V0 = unchecked((uint)((int)(c.V1) < 2 ? 1 : 0));
	if (c.V0 == 0u) goto dying_check_2;
	if (c.V1 != 0u) goto dying_other;
	c.S0 = 0u;
	goto dying_start;
	dying_other:
	c.S0 = 0u;
	goto loc_801D4B90;
	dying_check_2:
	c.V0 = 0x2u;
	if (c.V1 != c.V0) goto dying_none;
	c.V1 = 0u;
	goto dying_wait_parts;
	dying_none:
	c.V1 = 0u;
	goto loc_801D4B90;
	dying_start:
	ram.WriteU16(c.S4 + 60u, unchecked((ushort)(0u)));
	c.V1 = c.S4 + 240u;
	dying_hide_loop:
	Interrupts.Poll(c, m);
	c.V0 = ram.ReadU32(c.V1);
	c.S0 = c.S0 + 1u;
	c.V0 = c.V0 | 256u;
	ram.WriteU32(c.V1, c.V0);
	c.V0 = unchecked((uint)((int)(c.S0) < 10 ? 1 : 0));
	if (c.V0 == 0u) goto dying_hide_done;
	c.V1 = c.V1 + 188u;
	goto dying_hide_loop;
	dying_hide_done:
	c.V1 = c.V1 + 188u;
	c.V1 = ram.ReadU16(c.S4 + 46u);
	c.V0 = ram.ReadU8(c.S4 + 25u);
	ram.WriteU16(c.S4 + 30u, unchecked((ushort)(0u)));
	c.V1 = c.V1 + 1u;
	c.V0 = c.V0 | 4u;
	ram.WriteU8(c.S4 + 25u, unchecked((byte)(c.V0)));
	ram.WriteU16(c.S4 + 46u, unchecked((ushort)(c.V1)));
	goto loc_801D4B90;
	dying_fall:
	c.RA = 0x801D4ABCu;
	func_801C3A98(c, m);
	// Falling adds 6144 to +12 and lowers +30 by 4 each frame. A puff (id 2, +48 = 3) spawns when
	// the low three bits of a global word are zero.
	c.V0 = ram.ReadU32(c.S4 + 12u);
	c.V1 = 2147745792u;
	c.V1 = ram.ReadU32(c.V1 - 14252u);
	c.V0 = c.V0 + 6144u;
	ram.WriteU32(c.S4 + 12u, c.V0);
	c.V0 = ram.ReadU16(c.S4 + 30u);
	c.V1 = c.V1 & 7u;
	c.V0 = c.V0 - 4u;
	if (c.V1 == 0u) goto dying_spawn_puff;
	ram.WriteU16(c.S4 + 30u, unchecked((ushort)(c.V0)));
	goto dying_check_floor;
	dying_spawn_puff:
	ram.WriteU16(c.S4 + 30u, unchecked((ushort)(c.V0)));
	c.A0 = 2148007936u;
	c.A0 = c.A0 - 11512u;
	c.A1 = c.A0 + 6016u;
	c.RA = 0x801D4AF4u;
	TE1_AllocEntity(c, m);
	c.S1 = c.V0;
	if (c.S1 != 0u) goto dying_puff_alloc;
	c.A0 = 0x2u;
	goto dying_check_floor;
	dying_puff_alloc:
	c.A0 = 0x2u;
	c.A1 = c.S4;
	c.A2 = c.S1;
	c.RA = 0x801D4B0Cu;
	TE1_CreateEntityFromEntity(c, m);
	c.V0 = 0x3u;
	ram.WriteU16(c.S1 + 48u, unchecked((ushort)(c.V0)));
	dying_check_floor:
	c.V0 = unchecked((uint)(short)(ram.ReadU16(c.S4 + 6u)));
	c.V0 = unchecked((uint)((int)(c.V0) < 353 ? 1 : 0));
	if (c.V0 != 0u) goto loc_801D4B90;
	c.V0 = ram.ReadU16(c.S4 + 46u);
	next_substep:
	c.V0 = c.V0 + 1u;
	ram.WriteU16(c.S4 + 46u, unchecked((ushort)(c.V0)));
	goto loc_801D4B90;
	dying_wait_parts:
	c.S1 = c.S4 + 188u;
	c.S0 = 9u;
	dying_count_loop:
	Interrupts.Poll(c, m);
	c.V0 = unchecked((uint)(short)(ram.ReadU16(c.S1 + 86u)));
	if (c.V0 == 0u) goto dying_count_done_part;
	c.S0 = c.S0 - 1u;
	goto dying_count_next;
	dying_count_done_part:
	c.S0 = c.S0 - 1u;
	c.V1 = c.V1 + 1u;
	dying_count_next:
	if (unchecked((int)(c.S0) < 0)) goto dying_count_end;
	c.S1 = c.S1 + 188u;
	goto dying_count_loop;
	dying_count_end:
	c.S1 = c.S1 + 188u;
	c.S0 = 10u;
	if (c.V1 == c.S0) goto dying_destroy_all;
	c.S1 = c.S4;
	goto loc_801D4B90;
	dying_destroy_all:
	c.S1 = c.S4;
	c.S0 = 0u;
	dying_destroy_loop:
	Interrupts.Poll(c, m);
	c.A0 = c.S1;
	c.RA = 0x801D4B78u;
	TE1_DestroyEntity(c, m);
	c.S0 = c.S0 + 1u;
	c.V0 = unchecked((uint)((int)(c.S0) < 11 ? 1 : 0));
	if (c.V0 == 0u) goto dying_destroy_done;
	c.S1 = c.S1 + 188u;
	goto dying_destroy_loop;
	dying_destroy_done:
	c.S1 = c.S1 + 188u;
	goto restore_all;
	loc_801D4B90:
	c.V0 = ram.ReadU32(c.S4 + 52u);
	c.V0 = c.V0 & 256u;
	if (c.V0 != 0u) goto restore_all;
	c.A1 = 2147942400u;
	c.A1 = unchecked((uint)(short)(ram.ReadU16(c.A1 + 11914u)));
	c.V1 = unchecked((uint)(short)(ram.ReadU16(c.S4 + 2u)));
	c.A0 = 2147942400u;
	c.A0 = unchecked((uint)(short)(ram.ReadU16(c.A0 + 11918u)));
	c.V0 = unchecked((uint)(short)(ram.ReadU16(c.S4 + 6u)));
	c.S3 = c.A1 - c.V1;
	c.S5 = c.A0 - c.V0;
	c.A0 = c.S5;
	c.A1 = c.S3;
	c.RA = 0x801D4BD0u;
	SoTN_main.ratan2(c, m);
	long llMetaTemp_;
	llMetaTemp_ = unchecked((long)((int)(c.S3)) * (long)((int)(c.S3)));
	c.LO = unchecked((uint)(llMetaTemp_));
	c.HI = unchecked((uint)(llMetaTemp_ >> 32));
	c.V1 = c.LO;
	llMetaTemp_ = unchecked((long)((int)(c.S5)) * (long)((int)(c.S5)));
	c.LO = unchecked((uint)(llMetaTemp_));
	c.HI = unchecked((uint)(llMetaTemp_ >> 32));
	c.S1 = c.S4 + 188u;
	// S2 steps −48, −32, −16, then jumps from 0 to 16, giving link offsets −48, −32, −16, 16, 32,
	// 48. They run along angle+1024, a quarter turn of the 4096-unit circle.
	c.S2 = 0xFFFFFFD0u;
	c.S0 = 0u;
	c.S6 = c.S4 + 328u;
	c.FP = c.V0;
	c.A3 = c.FP + 1024u;
	ram.WriteU32(c.SP + 16u, c.A3);
	c.A0 = c.LO;
	c.A0 = c.V1 + c.A0;
	c.RA = 0x801D4C0Cu;
	SoTN_main.SquareRoot0(c, m);
	c.S7 = c.V0;
	// S3 and S5 are this entity's position words at +0 and +4. Each link stores base +
	// (offset×rcos)<<4 at +136 and the matching rsin sum at +140.
	c.S3 = ram.ReadU32(c.S4 + 0u);
	c.S5 = ram.ReadU32(c.S4 + 4u);
	links_loop:
	Interrupts.Poll(c, m);
	c.A0 = ram.ReadU32(c.SP + 16u);
	c.RA = 0x801D4C24u;
	SoTN_main.rcos(c, m);
	// The rcos result carries a 4096 scale, and <<4 brings the product to 65536 scale. An offset
	// of −48 with rcos = 4096 adds −48<<16.
	llMetaTemp_ = unchecked((long)((int)(c.S2)) * (long)((int)(c.V0)));
	c.LO = unchecked((uint)(llMetaTemp_));
	c.HI = unchecked((uint)(llMetaTemp_ >> 32));
	c.A0 = ram.ReadU32(c.SP + 16u);
	c.V0 = c.LO;
	c.V0 = c.V0 << 4;
	c.V0 = c.S3 + c.V0;
	ram.WriteU32(c.S6 + 4294967292u, c.V0);
	c.RA = 0x801D4C40u;
	SoTN_main.rsin(c, m);
	llMetaTemp_ = unchecked((long)((int)(c.S2)) * (long)((int)(c.V0)));
	c.LO = unchecked((uint)(llMetaTemp_));
	c.HI = unchecked((uint)(llMetaTemp_ >> 32));
	c.S2 = c.S2 + 16u;
	c.V0 = c.LO;
	c.V0 = c.V0 << 4;
	c.V0 = c.S5 + c.V0;
	if (c.S2 == 0u) goto links_skip_center;
	ram.WriteU32(c.S6 + 0u, c.V0);
	goto links_next;
	links_skip_center:
	ram.WriteU32(c.S6 + 0u, c.V0);
	c.S2 = 0x10u;
	links_next:
	c.S0 = c.S0 + 1u;
	c.S6 = c.S6 + 188u;
	c.V0 = unchecked((uint)((int)(c.S0) < 6 ? 1 : 0));
	if (c.V0 == 0u) goto links_done;
	c.S1 = c.S1 + 188u;
	goto links_loop;
	links_done:
	c.S1 = c.S1 + 188u;
	// Reach is half the distance, rounded toward zero by adding the sign bit, then clamped to
	// 32..72. Example: distance 50 gives 25, raised to 32; distance 200 gives 100, cut to 72.
	c.V0 = c.S7 >> 31;
	c.V0 = c.S7 + c.V0;
	c.S7 = unchecked((uint)((int)(c.V0)>>1));
	c.V0 = unchecked((uint)((int)(c.S7) < 32 ? 1 : 0));
	if (c.V0 != 0u) goto reach_clamp_min;
	c.V0 = unchecked((uint)((int)(c.S7) < 73 ? 1 : 0));
	goto reach_max_check;
	reach_clamp_min:
	c.V0 = unchecked((uint)((int)(c.S7) < 73 ? 1 : 0));
	c.S7 = 0x20u;
	c.V0 = unchecked((uint)((int)(c.S7) < 73 ? 1 : 0));
	reach_max_check:
	if (c.V0 == 0u) goto reach_clamp_max;
	c.S0 = 0u;
	goto reach_apply;
	reach_clamp_max:
	c.S0 = 0u;
	c.S7 = 0x48u;
	reach_apply:
	c.A0 = c.FP;
	c.RA = 0x801D4CA8u;
	SoTN_main.rcos(c, m);
	// The tail centre is the base moved by reach along the angle itself, not the perpendicular.
	llMetaTemp_ = unchecked((long)((int)(c.S7)) * (long)((int)(c.V0)));
	c.LO = unchecked((uint)(llMetaTemp_));
	c.HI = unchecked((uint)(llMetaTemp_ >> 32));
	c.A0 = c.FP;
	c.V0 = c.LO;
	c.V0 = c.V0 << 4;
	c.S3 = c.S3 + c.V0;
	c.RA = 0x801D4CC0u;
	SoTN_main.rsin(c, m);
	llMetaTemp_ = unchecked((long)((int)(c.S7)) * (long)((int)(c.V0)));
	c.LO = unchecked((uint)(llMetaTemp_));
	c.HI = unchecked((uint)(llMetaTemp_ >> 32));
	c.S6 = c.FP + 1024u;
	// Tail offsets start at −(byte +135 >> 1)×24 and step by 24. With +135 = 4 they are −48, −24,
	// 0, 24. Slots with bit 0x100 are skipped and do not advance the offset.
	c.V1 = ram.ReadU8(c.S4 + 135u);
	c.S1 = c.S1 + 140u;
	c.V1 = c.V1 >> 1;
	c.V1 = 0u - c.V1;
	c.V0 = c.V1 << 1;
	c.V0 = c.V0 + c.V1;
	c.S2 = c.V0 << 3;
	c.V0 = c.LO;
	c.V0 = c.V0 << 4;
	c.S5 = c.S5 + c.V0;
	tail_loop:
	Interrupts.Poll(c, m);
	c.V0 = ram.ReadU32(c.S1 - 88u);
	c.V0 = c.V0 & 256u;
	if (c.V0 == 0u) goto tail_set;
	c.S0 = c.S0 + 1u;
	goto tail_next;
	tail_set:
	c.S0 = c.S0 + 1u;
	c.A0 = c.S6;
	// Each drawn tail slot also gets the bare angle at +144.
	ram.WriteU16(c.S1 + 4u, unchecked((ushort)(c.FP)));
	c.RA = 0x801D4D10u;
	SoTN_main.rcos(c, m);
	llMetaTemp_ = unchecked((long)((int)(c.S2)) * (long)((int)(c.V0)));
	c.LO = unchecked((uint)(llMetaTemp_));
	c.HI = unchecked((uint)(llMetaTemp_ >> 32));
	c.A0 = c.S6;
	c.V0 = c.LO;
	c.V0 = c.V0 << 4;
	c.V0 = c.S3 + c.V0;
	ram.WriteU32(c.S1 + 4294967292u, c.V0);
	c.RA = 0x801D4D2Cu;
	SoTN_main.rsin(c, m);
	llMetaTemp_ = unchecked((long)((int)(c.S2)) * (long)((int)(c.V0)));
	c.LO = unchecked((uint)(llMetaTemp_));
	c.HI = unchecked((uint)(llMetaTemp_ >> 32));
	c.S2 = c.S2 + 24u;
	c.V0 = c.LO;
	c.V0 = c.V0 << 4;
	c.V0 = c.S5 + c.V0;
	ram.WriteU32(c.S1 + 0u, c.V0);
	tail_next:
	c.V0 = unchecked((uint)((int)(c.S0) < 4 ? 1 : 0));
	if (c.V0 == 0u) goto tail_done;
	c.S1 = c.S1 + 188u;
	goto tail_loop;
	tail_done:
	c.S1 = c.S1 + 188u;
	// When the low four bits of +52 are zero, +22 alternates between 0x21F and 0x220 following bit
	// 0 of the global word.
	c.V0 = ram.ReadU32(c.S4 + 52u);
	c.V0 = c.V0 & 15u;
	if (c.V0 != 0u) goto trail_check;
	c.V0 = 2147745792u;
	c.V0 = ram.ReadU32(c.V0 - 14252u);
	c.V0 = c.V0 & 1u;
	if (c.V0 == 0u) goto flicker_second;
	c.V0 = 0x21Fu;
	goto flicker_apply;
	flicker_second:
	c.V0 = 0x21Fu;
	c.V0 = 0x220u;
	flicker_apply:
	ram.WriteU16(c.S4 + 22u, unchecked((ushort)(c.V0)));
	trail_check:
	c.V0 = 2147745792u;
	// When the low four bits of that global word are zero, an id 0x44 entity is spawned. Its +128
	// holds this entity's pointer and its +36 is one above this entity's +36.
	c.V0 = ram.ReadU32(c.V0 - 14252u);
	c.V0 = c.V0 & 15u;
	if (c.V0 != 0u) goto restore_all;
	c.A0 = 2148007936u;
	c.A0 = c.A0 - 11512u;
	c.A1 = c.A0 + 6016u;
	c.RA = 0x801D4DACu;
	TE1_AllocEntity(c, m);
	c.S1 = c.V0;
	if (c.S1 != 0u) goto trail_alloc;
	c.A0 = 0x44u;
	goto restore_all;
	trail_alloc:
	c.A0 = 0x44u;
	c.A1 = c.S4;
	c.A2 = c.S1;
	c.RA = 0x801D4DC4u;
	TE1_CreateEntityFromEntity(c, m);
	ram.WriteU32(c.S1 + 128u, c.S4);
	c.V0 = ram.ReadU16(c.S4 + 36u);
	c.V0 = c.V0 + 1u;
	ram.WriteU16(c.S1 + 36u, unchecked((ushort)(c.V0)));
	restore_all:
	c.RA = ram.ReadU32(c.SP + 60u);
	c.FP = ram.ReadU32(c.SP + 56u);
	c.S7 = ram.ReadU32(c.SP + 52u);
	c.S6 = ram.ReadU32(c.SP + 48u);
	c.S5 = ram.ReadU32(c.SP + 44u);
	c.S4 = ram.ReadU32(c.SP + 40u);
	c.S3 = ram.ReadU32(c.SP + 36u);
	c.S2 = ram.ReadU32(c.SP + 32u);
	c.S1 = ram.ReadU32(c.SP + 28u);
	c.S0 = ram.ReadU32(c.SP + 24u);
	c.SP = c.SP + 64u;
	}
}
