namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rbo5 {

#if false // Left out of the build (see README): needs RBO5_PlayAnimation, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDoppleganger40(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    // The 64-byte frame holds RA and S0 to S5 at offsets 32 to 56. Offsets 16 and 20 hold the
    // block passed to the damage and kill handlers.
    c.SP = c.SP - 64;
    mem.WriteU32(c.SP + 52, c.S5);
    c.S5 = 0;
    mem.WriteU32(c.SP + 48, c.S4);
    c.S4 = 0;
    mem.WriteU32(c.SP + 44, c.S3);
    // Stores this entity's address (2147942400 + 25304) in the pointer that is read back later for
    // the hit bytes at offsets 72 and 73.
    c.V0 = 2147942400;
    c.V0 = c.V0 + 25304;
    c.At = 2147942400;
    mem.WriteU32(c.At - 15432, c.V0);
    c.V0 = 2149384192;
    c.V0 = mem.ReadU32(c.V0 + 17228);
    c.V1 = 262144;
    mem.WriteU32(c.SP + 56, c.RA);
    mem.WriteU32(c.SP + 40, c.S2);
    mem.WriteU32(c.SP + 36, c.S1);
    mem.WriteU32(c.SP + 32, c.S0);
    c.At = 2149384192;
    // These two are cleared every frame before any step logic.
    mem.WriteU16(c.At + 17292, 0);
    c.At = 2147942400;
    mem.WriteU8(c.At + 25329, 0);
    c.V0 = c.V0 & c.V1;
    // With status bit 262144 set, the timer scan, input read and button checks are all skipped,
    // and only the current step runs.
    if (c.V0 != 0) {
    c.S3 = 0;
    goto L_step_dispatch;
    }
    c.S3 = 0;
    c.V1 = 2147942400;
    c.V1 = mem.ReadU16(c.V1 + 25348);
    c.V0 = 17;
    // Step 17 goes straight to the timer scan. In any other step, bit 256 at 25356 switches to
    // step 17 (A0 = 17) and skips timers and input. Before that switch, S4 and S3 keep the old
    // step and substep, and bit 2 is set in the word at 2149056512 + 1464.
    if (c.V1 == c.V0) {
    c.S1 = 0;
    goto L_scan_timers;
    }
    c.S1 = 0;
    c.V0 = 2147942400;
    c.V0 = mem.ReadU32(c.V0 + 25356);
    c.V0 = c.V0 & 256;
    c.A0 = 17;
    if (c.V0 == 0) goto L_scan_timers;
    c.S4 = c.V1;
    c.V0 = 2147942400;
    c.V0 = mem.ReadU8(c.V0 + 25377);
    c.S3 = 2147942400;
    c.S3 = mem.ReadU16(c.S3 + 25350);
    c.V1 = 2149056512;
    c.V1 = mem.ReadU32(c.V1 + 1464);
    c.V0 = c.V0 << 2;
    c.At = 2149056512;
    c.At = c.At + c.V0;
    c.V0 = mem.ReadU32(c.At + 4760);
    c.V1 = c.V1 | 2;
    c.At = 2149056512;
    mem.WriteU32(c.At + 1464, c.V1);
    mem.WriteU32(c.SP + 16, c.V0);
    c.RA = 2149323424;
    SetDopplegangerStep_rbo5(c, m);
    goto L_step_dispatch;
L_scan_timers:
    c.S2 = 2149384192;
    c.S2 = c.S2 + 17184;
    c.S0 = c.S2;
    // Walks the 16 halfword timers at S2 (32 bytes). S0 points at the current timer and S1 holds
    // its index times four for the two jump tables. A nonzero timer first runs its per-frame
    // action from the table at 11676, then counts down, and on reaching zero runs its expiry
    // action from the table at 11740. Targets that land in the step or input code leave the loop
    // there, so later timers are not scanned that frame.
    while (true) {
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.V0 = (uint)(short)mem.ReadU16(c.S0);
    if (c.V0 == 0) {
    c.V0 = c.S2 + 32;
    goto L_next_entry;
    }
    c.V0 = c.S2 + 32;
    c.V0 = (uint)(c.S0 < c.V0 ? 1 : 0);
    if (c.V0 == 0) goto L_count_down;
    c.At = 2149253120;
    c.At = c.At + c.S1;
    c.V0 = mem.ReadU32(c.At + 11676);
    if (c.V0 <= 2149324640) {
    if (c.V0 <= 2149323624) {
    if (c.V0 <= 2149323532) {
    if (c.V0 == 2149323496) goto L_copy_palette;
    if (c.V0 == 2149323520) goto L_call_func_4954;
    if (c.V0 == 2149323532) goto L_count_down;
    } else {
    if (c.V0 == 2149323596) goto L_set_palette;
    if (c.V0 == 2149323616) goto L_enable_afterimage;
    if (c.V0 == 2149323624) goto L_next_entry;
    }
    } else if (c.V0 <= 2149324056) {
    if (c.V0 == 2149324024) goto L_step_11;
    if (c.V0 == 2149324040) goto L_step_12;
    if (c.V0 == 2149324056) goto L_flag_s5;
    } else {
    if (c.V0 == 2149324060) goto L_check_pad_8;
    if (c.V0 == 2149324624) goto L_stand;
    if (c.V0 == 2149324640) goto L_walk;
    }
    } else if (c.V0 <= 2149324736) {
    if (c.V0 <= 2149324688) {
    if (c.V0 == 2149324656) goto L_crouch;
    if (c.V0 == 2149324672) goto L_fall;
    if (c.V0 == 2149324688) goto L_jump;
    } else {
    if (c.V0 == 2149324704) goto L_bat;
    if (c.V0 == 2149324720) goto L_call_801C82F0;
    if (c.V0 == 2149324736) goto L_call_801C854C;
    }
    } else if (c.V0 <= 2149324784) {
    if (c.V0 == 2149324752) goto L_unmorph_mist;
    if (c.V0 == 2149324768) goto L_high_jump;
    if (c.V0 == 2149324784) goto L_sword_warp;
    } else if (c.V0 <= 2149324832) {
    if (c.V0 == 2149324800) goto L_damage;
    if (c.V0 == 2149324832) goto L_kill;
    } else {
    if (c.V0 == 2149324888) goto L_stone;
    if (c.V0 == 2149324896) goto L_clear_s0;
    }
    // Any target not matched above is handed to the runtime dispatcher, and the method returns at
    // once, skipping everything after this point.
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    return;
L_copy_palette:
    c.V0 = 2149384192;
    c.V0 = mem.ReadU16(c.V0 + 17280);
    c.At = 2147942400;
    mem.WriteU16(c.At + 25326, (ushort)c.V0);
    goto L_count_down;
L_call_func_4954:
    c.A0 = 0;
    c.A1 = 0;
    c.RA = 2149323532;
    func_us_801C4954(c, m);
// The shift tests only the low 16 bits, so a timer that was 1 expires this frame.
L_count_down:
    c.V0 = mem.ReadU16(c.S0);
    c.V0 = c.V0 - 1;
    mem.WriteU16(c.S0, (ushort)c.V0);
    c.V0 = c.V0 << 16;
    if (c.V0 != 0) {
    c.V0 = c.S2 + 32;
    goto L_next_entry;
    }
    c.V0 = c.S2 + 32;
    c.V0 = (uint)(c.S0 < c.V0 ? 1 : 0);
    if (c.V0 == 0) goto L_next_entry;
    c.At = 2149253120;
    c.At = c.At + c.S1;
    c.V0 = mem.ReadU32(c.At + 11740);
    if (c.V0 <= 2149324672) {
    if (c.V0 <= 2149324040) {
    if (c.V0 <= 2149323616) {
    if (c.V0 == 2149323596) goto L_set_palette;
    if (c.V0 == 2149323616) goto L_enable_afterimage;
    } else {
    if (c.V0 == 2149323624) goto L_next_entry;
    if (c.V0 == 2149324024) goto L_step_11;
    if (c.V0 == 2149324040) goto L_step_12;
    }
    } else if (c.V0 <= 2149324624) {
    if (c.V0 == 2149324056) goto L_flag_s5;
    if (c.V0 == 2149324060) goto L_check_pad_8;
    if (c.V0 == 2149324624) goto L_stand;
    } else {
    if (c.V0 == 2149324640) goto L_walk;
    if (c.V0 == 2149324656) goto L_crouch;
    if (c.V0 == 2149324672) goto L_fall;
    }
    } else if (c.V0 <= 2149324752) {
    if (c.V0 <= 2149324704) {
    if (c.V0 == 2149324688) goto L_jump;
    if (c.V0 == 2149324704) goto L_bat;
    } else {
    if (c.V0 == 2149324720) goto L_call_801C82F0;
    if (c.V0 == 2149324736) goto L_call_801C854C;
    if (c.V0 == 2149324752) goto L_unmorph_mist;
    }
    } else if (c.V0 <= 2149324800) {
    if (c.V0 == 2149324768) goto L_high_jump;
    if (c.V0 == 2149324784) goto L_sword_warp;
    if (c.V0 == 2149324800) goto L_damage;
    } else {
    if (c.V0 == 2149324832) goto L_kill;
    if (c.V0 == 2149324888) goto L_stone;
    if (c.V0 == 2149324896) goto L_clear_s0;
    }
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    return;
L_set_palette:
    c.V0 = 33280;
    c.At = 2147942400;
    mem.WriteU16(c.At + 25326, (ushort)c.V0);
    c.S0 = c.S0 + 2;
    goto L_loop_check;
L_enable_afterimage:
    c.RA = 2149323624;
    EnableAfterImage_rbo5(c, m);
L_next_entry:
    c.S0 = c.S0 + 2;
L_loop_check:
    c.V0 = c.S2 + 32;
    c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
    if (c.V0 == 0) break;
    c.S1 = c.S1 + 4;
    }
    c.S1 = c.S1 + 4;
    c.V0 = 2149384192;
    c.V0 = mem.ReadU32(c.V0 + 17160);
    c.A0 = 2149384192;
    c.A0 = mem.ReadU32(c.A0 + 17180);
    c.At = 2149384192;
    // Last frame's input is saved before 17160 is overwritten, and the edge detection below
    // depends on this order.
    mem.WriteU32(c.At + 17168, c.V0);
    c.V0 = c.A0 - 1;
    // While the script counter at 17180 is nonzero, it counts down and the input comes from the
    // halfword at 17172. At zero, the halfword read below is used instead.
    if (c.A0 != 0) {
    c.V1 = 2149384192;
    c.V1 = mem.ReadU16(c.V1 + 17172);
    c.At = 2149384192;
    mem.WriteU32(c.At + 17180, c.V0);
    c.At = 2149384192;
    mem.WriteU32(c.At + 17160, c.V1);
    goto L_pad_read;
    }
    c.V0 = 2148073472;
    c.V0 = mem.ReadU16(c.V0 + 29848);
    c.At = 2149384192;
    mem.WriteU32(c.At + 17160, c.V0);
L_pad_read:
    c.A1 = 2149384192;
    c.A1 = c.A1 + 17164;
    c.V1 = 2149384192;
    c.V1 = mem.ReadU32(c.V1 + 17168);
    c.A0 = 2149384192;
    c.A0 = mem.ReadU32(c.A0 + 17160);
    c.V0 = 2149384192;
    c.V0 = mem.ReadU32(c.V0 + 17228);
    // Keeps only buttons that are down now and were up last frame. For example, previous 10 and
    // current 12 give (10 ^ 12) & 12 = 4. The result at 17164 drives the button checks below.
    c.V1 = c.V1 ^ c.A0;
    c.V1 = c.V1 & c.A0;
    c.V0 = c.V0 & 8;
    mem.WriteU32(c.A1, c.V1);
    if (c.V0 != 0) {
    // 4294967135 has only bits 32 and 128 clear. While status bit 8 is set, those two buttons are
    // removed from both the pressed word and the held word.
    c.V0 = 4294967135;
    c.V1 = c.V1 & c.V0;
    c.V0 = c.A0 & c.V0;
    mem.WriteU32(c.A1, c.V1);
    c.At = 2149384192;
    mem.WriteU32(c.At + 17160, c.V0);
    }
    c.V0 = 2149384192;
    c.V0 = (uint)(short)mem.ReadU16(c.V0 + 17212);
    if (c.V0 != 0) goto L_check_pad_8;
    c.V1 = 2147942400;
    c.V1 = mem.ReadU32(c.V1 - 15432);
    // Byte 72 of that entity triggers hit handling only when it is 1 to 3. Zero, or 4 and above,
    // skips it.
    c.V0 = mem.ReadU8(c.V1 + 72);
    if (c.V0 == 0) {
    c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
    goto L_check_pad_8;
    }
    c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
    if (c.V0 == 0) goto L_check_pad_8;
    // On a hit, S4 and S3 keep the step and substep, and SP+16 and SP+20 form the block passed to
    // the damage and kill handlers. SP+16 holds a table word chosen by byte 73. SP+20 is 2 when
    // 17324 minus 17322 is below 10 (signed), and 3 otherwise.
    c.S4 = 2147942400;
    c.S4 = mem.ReadU16(c.S4 + 25348);
    c.V0 = mem.ReadU8(c.V1 + 73);
    c.V1 = 2149384192;
    c.V1 = mem.ReadU16(c.V1 + 17322);
    c.V0 = c.V0 << 2;
    c.At = 2149056512;
    c.At = c.At + c.V0;
    c.A0 = mem.ReadU32(c.At + 4760);
    c.V0 = 2149384192;
    c.V0 = mem.ReadU16(c.V0 + 17324);
    c.S3 = 2147942400;
    c.S3 = mem.ReadU16(c.S3 + 25350);
    c.V0 = c.V0 - c.V1;
    c.V0 = (uint)((int)c.V0 < 10 ? 1 : 0);
    mem.WriteU32(c.SP + 16, c.A0);
    if (c.V0 == 0) {
    c.V0 = 3;
    goto L_store_hit_kind;
    }
    c.V0 = 2;
L_store_hit_kind:
    mem.WriteU32(c.SP + 20, c.V0);
    // Picks hit table entry 3, or 7 when bit 512 of that word is set, or 8 whenever the step is
    // 12. All three are below 10, so the table lookup always happens.
    c.V0 = mem.ReadU32(c.SP + 16);
    c.V0 = c.V0 & 512;
    c.A0 = 3;
    if (c.V0 != 0) {
    c.A0 = 7;
    }
    c.V1 = 2147942400;
    c.V1 = mem.ReadU16(c.V1 + 25348);
    c.V0 = 12;
    if (c.V1 != c.V0) {
    c.V0 = (uint)(c.A0 < 10 ? 1 : 0);
    } else {
    c.V0 = (uint)(c.A0 < 10 ? 1 : 0);
    c.A0 = 8;
    c.V0 = (uint)(c.A0 < 10 ? 1 : 0);
    }
    if (c.V0 == 0) {
    c.V0 = c.A0 << 2;
    goto L_check_pad_8;
    }
    c.V0 = c.A0 << 2;
    c.At = 2149253120;
    c.At = c.At + c.V0;
    c.V0 = mem.ReadU32(c.At + 11804);
    if (c.V0 <= 2149324688) {
    if (c.V0 <= 2149324060) {
    if (c.V0 <= 2149324040) {
    if (c.V0 == 2149324024) goto L_step_11;
    if (c.V0 == 2149324040) goto L_step_12;
    } else {
    if (c.V0 == 2149324056) goto L_flag_s5;
    if (c.V0 == 2149324060) goto L_check_pad_8;
    }
    } else if (c.V0 <= 2149324640) {
    if (c.V0 == 2149324624) goto L_stand;
    if (c.V0 == 2149324640) goto L_walk;
    } else {
    if (c.V0 == 2149324656) goto L_crouch;
    if (c.V0 == 2149324672) goto L_fall;
    if (c.V0 == 2149324688) goto L_jump;
    }
    } else if (c.V0 <= 2149324768) {
    if (c.V0 <= 2149324720) {
    if (c.V0 == 2149324704) goto L_bat;
    if (c.V0 == 2149324720) goto L_call_801C82F0;
    } else {
    if (c.V0 == 2149324736) goto L_call_801C854C;
    if (c.V0 == 2149324752) goto L_unmorph_mist;
    if (c.V0 == 2149324768) goto L_high_jump;
    }
    } else if (c.V0 <= 2149324800) {
    if (c.V0 == 2149324784) goto L_sword_warp;
    if (c.V0 == 2149324800) goto L_damage;
    } else {
    if (c.V0 == 2149324832) goto L_kill;
    if (c.V0 == 2149324888) goto L_stone;
    if (c.V0 == 2149324896) goto L_clear_s0;
    }
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    return;
L_step_11:
    c.A0 = 11;
    c.RA = 2149324032;
    SetDopplegangerStep_rbo5(c, m);
    goto L_check_pad_8;
L_step_12:
    c.A0 = 12;
    c.RA = 2149324048;
    SetDopplegangerStep_rbo5(c, m);
    goto L_check_pad_8;
L_flag_s5:
    c.S5 = 1;
L_check_pad_8:
    c.V0 = 2149384192;
    c.V0 = mem.ReadU32(c.V0 + 17164);
    c.V0 = c.V0 & 8;
    if (c.V0 != 0) {
    c.V1 = 2147942400;
    c.V1 = c.V1 + 25348;
    c.A0 = mem.ReadU16(c.V1);
    c.V0 = c.A0 - 1;
    // These are unsigned range checks: step - 1 < 2 accepts steps 1 and 2, while step 0 wraps to a
    // large value and fails. Together, the checks let button 8 act only in steps 1 to 5, 8 and 9.
    c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
    if (c.V0 != 0) {
    c.V0 = c.A0 - 3;
    } else {
    c.V0 = c.A0 - 3;
    c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
    if (c.V0 != 0) {
    c.V0 = 5;
    } else {
    c.V0 = 5;
    c.V1 = mem.ReadU16(c.V1);
    if (c.V1 == c.V0) {
    c.V0 = c.A0 - 8;
    } else {
    c.V0 = c.A0 - 8;
    c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
    if (c.V0 == 0) goto L_check_pad_2;
    }
    }
    }
    c.V1 = 2147942400;
    c.V1 = mem.ReadU16(c.V1 + 25348);
    c.V0 = 3;
    if (c.V1 != c.V0) {
    c.V0 = 12;
    } else {
    c.V0 = 12;
    c.At = 2149384192;
    mem.WriteU32(c.At + 16364, c.V0);
    }
    // Calls the function pointer at 2147745792 - 14372 with 1696 before switching to step 6. The
    // button 2 path below makes the same call, but after its step change.
    c.V0 = 2147745792;
    c.V0 = mem.ReadU32(c.V0 - 14372);
    c.A0 = 1696;
    c.RA = 2149324204;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    c.V1 = 2147942400;
    c.V1 = (uint)(short)mem.ReadU16(c.V1 + 25334);
    c.V0 = 2048;
    // When the halfword at 25334 equals 2048, it is cleared and 25390 becomes 157. 25324 becomes
    // (old + 1) & 1, so 0 and 1 alternate.
    if (c.V1 != c.V0) {
    c.V1 = 157;
    } else {
    c.V1 = 157;
    c.V0 = 2147942400;
    c.V0 = mem.ReadU16(c.V0 + 25324);
    c.At = 2147942400;
    mem.WriteU16(c.At + 25334, 0);
    c.At = 2147942400;
    mem.WriteU16(c.At + 25390, (ushort)c.V1);
    c.V0 = c.V0 + 1;
    c.V0 = c.V0 & 1;
    c.At = 2147942400;
    mem.WriteU16(c.At + 25324, (ushort)c.V0);
    }
    c.A0 = 6;
    c.RA = 2149324272;
    SetDopplegangerStep_rbo5(c, m);
    c.At = 2149384192;
    mem.WriteU16(c.At + 17318, 0);
    }
L_check_pad_2:
    c.V0 = 2149384192;
    c.V0 = mem.ReadU32(c.V0 + 17164);
    c.V0 = c.V0 & 2;
    if (c.V0 != 0) {
    c.A0 = 2147942400;
    c.A0 = c.A0 + 25348;
    c.V1 = mem.ReadU16(c.A0);
    c.V0 = c.V1 - 1;
    // Button 2 acts only in steps 1 to 6 and 9.
    c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
    if (c.V0 != 0) {
    c.V0 = c.V1 - 3;
    } else {
    c.V0 = c.V1 - 3;
    c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
    if (c.V0 != 0) {
    c.V0 = 5;
    } else {
    c.V0 = 5;
    c.V1 = mem.ReadU16(c.A0);
    if (c.V1 == c.V0) {
    c.V0 = 9;
    } else {
    c.V0 = 9;
    if (c.V1 == c.V0) {
    c.V0 = 6;
    } else {
    c.V0 = 6;
    if (c.V1 != c.V0) goto L_check_pad_16;
    }
    }
    }
    }
    c.A0 = 2147942400;
    c.A0 = c.A0 + 25334;
    c.V1 = (uint)(short)mem.ReadU16(c.A0);
    c.V0 = 2048;
    if (c.V1 != c.V0) {
    c.V1 = 157;
    } else {
    c.V1 = 157;
    mem.WriteU16(c.A0, 0);
    c.V0 = 2147942400;
    c.V0 = mem.ReadU16(c.V0 + 25324);
    c.At = 2147942400;
    mem.WriteU16(c.At + 25390, (ushort)c.V1);
    c.V0 = c.V0 + 1;
    c.V0 = c.V0 & 1;
    c.At = 2147942400;
    mem.WriteU16(c.At + 25324, (ushort)c.V0);
    }
    c.A0 = 8;
    c.RA = 2149324448;
    SetDopplegangerStep_rbo5(c, m);
    c.V0 = 2147745792;
    c.V0 = mem.ReadU32(c.V0 - 14372);
    c.A0 = 1696;
    c.RA = 2149324468;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    }
L_check_pad_16:
    c.V0 = 2149384192;
    c.V0 = mem.ReadU32(c.V0 + 17164);
    c.V0 = c.V0 & 16;
    // Needs button 16 newly pressed, 16384 held, and step 3.
    if (c.V0 != 0) {
    c.V0 = 2149384192;
    c.V0 = mem.ReadU32(c.V0 + 17160);
    c.V0 = c.V0 & 16384;
    if (c.V0 == 0) {
    c.V0 = 3;
    } else {
    c.V0 = 3;
    c.V1 = 2147942400;
    c.V1 = mem.ReadU16(c.V1 + 25348);
    if (c.V1 == c.V0) {
    c.RA = 2149324544;
    func_us_801C504C(c, m);
    }
    }
    }
// Steps 1 to 17 index the table at 11844 with step - 1, and step 0 or anything above 17 runs no
// handler. 17296 and 17298 keep the step and substep as they stand before the handler runs.
L_step_dispatch:
    c.V0 = 2147942400;
    c.V0 = c.V0 + 25348;
    c.V1 = mem.ReadU16(c.V0);
    c.A0 = 2147942400;
    c.A0 = mem.ReadU16(c.A0 + 25350);
    c.V0 = mem.ReadU16(c.V0);
    c.At = 2149384192;
    mem.WriteU16(c.At + 17296, (ushort)c.V1);
    c.V1 = c.V0 - 1;
    c.V0 = (uint)(c.V1 < 17 ? 1 : 0);
    c.At = 2149384192;
    mem.WriteU16(c.At + 17298, (ushort)c.A0);
    if (c.V0 == 0) {
    c.V0 = c.V1 << 2;
    goto L_clear_s0;
    }
    c.V0 = c.V1 << 2;
    c.At = 2149253120;
    c.At = c.At + c.V0;
    c.V0 = mem.ReadU32(c.At + 11844);
    if (c.V0 <= 2149324720) {
    if (c.V0 <= 2149324656) {
    if (c.V0 == 2149324624) goto L_stand;
    if (c.V0 == 2149324640) goto L_walk;
    if (c.V0 == 2149324656) goto L_crouch;
    } else if (c.V0 <= 2149324688) {
    if (c.V0 == 2149324672) goto L_fall;
    if (c.V0 == 2149324688) goto L_jump;
    } else {
    if (c.V0 == 2149324704) goto L_bat;
    if (c.V0 == 2149324720) goto L_call_801C82F0;
    }
    } else if (c.V0 <= 2149324784) {
    if (c.V0 <= 2149324752) {
    if (c.V0 == 2149324736) goto L_call_801C854C;
    if (c.V0 == 2149324752) goto L_unmorph_mist;
    } else {
    if (c.V0 == 2149324768) goto L_high_jump;
    if (c.V0 == 2149324784) goto L_sword_warp;
    }
    } else if (c.V0 <= 2149324832) {
    if (c.V0 == 2149324800) goto L_damage;
    if (c.V0 == 2149324832) goto L_kill;
    } else {
    if (c.V0 == 2149324888) goto L_stone;
    if (c.V0 == 2149324896) goto L_clear_s0;
    }
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    return;
// Each handler path resets S0, which collects the status flags built after the step.
L_stand:
    c.S0 = 0;
    c.RA = 2149324632;
    DopplegangerStepStand_rbo5(c, m);
    goto L_after_step;
L_walk:
    c.S0 = 0;
    c.RA = 2149324648;
    DopplegangerStepWalk_rbo5(c, m);
    goto L_after_step;
L_crouch:
    c.S0 = 0;
    c.RA = 2149324664;
    DopplegangerStepCrouch_rbo5(c, m);
    goto L_after_step;
L_fall:
    c.S0 = 0;
    c.RA = 2149324680;
    DopplegangerStepFall_rbo5(c, m);
    goto L_after_step;
L_jump:
    c.S0 = 0;
    c.RA = 2149324696;
    DopplegangerStepJump_rbo5(c, m);
    goto L_after_step;
L_bat:
    c.S0 = 0;
    c.RA = 2149324712;
    ControlBatForm_rbo5(c, m);
    goto L_after_step;
L_call_801C82F0:
    c.S0 = 0;
    c.RA = 2149324728;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149352176);
    goto L_after_step;
L_call_801C854C:
    c.S0 = 0;
    c.RA = 2149324744;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149352780);
    goto L_after_step;
L_unmorph_mist:
    c.S0 = 0;
    c.RA = 2149324760;
    DopplegangerStepUnmorphMist_rbo5(c, m);
    goto L_after_step;
L_high_jump:
    c.S0 = 0;
    c.RA = 2149324776;
    DopplegangerStepHighJump_rbo5(c, m);
    goto L_after_step;
L_sword_warp:
    c.S0 = 0;
    c.RA = 2149324792;
    DopplegangerStepSwordWarp_rbo5(c, m);
    goto L_after_step;
L_damage:
    c.A0 = c.SP + 16;
    c.A1 = c.S4 << 16;
    c.A1 = (uint)((int)c.A1 >> 16);
    c.A2 = c.S3 << 16;
    c.A2 = (uint)((int)c.A2 >> 16);
    c.RA = 2149324824;
    DopplegangerHandleDamage_rbo5(c, m);
    c.S0 = 0;
    goto L_after_step;
L_kill:
    c.A0 = c.SP + 16;
    c.A1 = c.S4 << 16;
    c.A1 = (uint)((int)c.A1 >> 16);
    c.A2 = c.S3 << 16;
    c.A2 = (uint)((int)c.A2 >> 16);
    c.RA = 2149324856;
    DopplegangerStepKill_rbo5(c, m);
    c.A0 = 18;
    c.V0 = 2147745792;
    c.V0 = mem.ReadU32(c.V0 - 14272);
    c.A1 = 1;
    c.RA = 2149324880;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    c.S0 = 0;
    goto L_after_step;
L_stone:
    c.A0 = c.S5;
    c.RA = 2149324896;
    DopplegangerStepStone_rbo5(c, m);
L_clear_s0:
    c.S0 = 0;
L_after_step:
    c.A0 = 2149384192;
    c.A0 = c.A0 + 17228;
    c.V1 = 4294967287;
    c.V0 = mem.ReadU32(c.A0);
    c.A1 = 2147942400;
    c.A1 = mem.ReadU16(c.A1 + 25348);
    c.V0 = c.V0 & c.V1;
    c.A1 = c.A1 - 1;
    mem.WriteU32(c.A0, c.V0);
    c.At = 2149384192;
    mem.WriteU32(c.At + 17224, c.V0);
    // Uses the same step - 1 range as the step dispatch. An out-of-range step leaves the new
    // status empty apart from the timer bits.
    c.V0 = (uint)(c.A1 < 17 ? 1 : 0);
    if (c.V0 == 0) {
    c.V0 = c.A1 << 2;
    goto L_flags_done;
    }
    c.V0 = c.A1 << 2;
    c.At = 2149253120;
    c.At = c.At + c.V0;
    c.V0 = mem.ReadU32(c.At + 11916);
    if (c.V0 <= 2149325160) {
    if (c.V0 <= 2149325016) {
    if (c.V0 == 2149324980) goto L_flags_a;
    if (c.V0 == 2149325008) goto L_flags_b;
    if (c.V0 == 2149325016) goto L_flags_c;
    } else {
    if (c.V0 == 2149325088) goto L_flags_d;
    if (c.V0 == 2149325124) goto L_flags_e;
    if (c.V0 == 2149325160) goto L_flags_f;
    }
    } else if (c.V0 <= 2149325296) {
    if (c.V0 == 2149325228) goto L_flags_g;
    if (c.V0 == 2149325260) goto L_flags_h;
    if (c.V0 == 2149325296) goto L_flags_i;
    } else if (c.V0 <= 2149325412) {
    if (c.V0 == 2149325352) goto L_flags_j;
    if (c.V0 == 2149325412) goto L_flags_k;
    } else {
    if (c.V0 == 2149325432) goto L_flags_anim_1;
    if (c.V0 == 2149325444) goto L_flags_done;
    }
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    return;
L_flags_a:
    c.V1 = 2147942400;
    c.V1 = mem.ReadU16(c.V1 + 25350);
    c.V0 = 2;
    if (c.V1 == c.V0) {
    // 4294934529 stored as a halfword becomes 32769, and 4294934530 becomes 32770.
    c.V0 = 4294934529;
    goto L_flags_store_anim;
    }
    c.V0 = 4294934529;
    // Substep 2 leaves the status empty, and any other substep sets 32.
    c.S0 = 32;
    goto L_flags_store_anim;
L_flags_b:
    c.S0 = 8192;
    goto L_flags_anim_1;
L_flags_c:
    c.A0 = 1;
    c.A1 = 1;
    c.RA = 2149325028;
    func_us_801C4954(c, m);
    c.S1 = 2147942400;
    c.S1 = c.S1 + 25350;
    c.V1 = mem.ReadU16(c.S1);
    c.V0 = 3;
    if (c.V1 != c.V0) {
    c.S0 = 1048576;
    } else {
    c.S0 = 1048576;
    c.A0 = 1;
    c.A1 = 4;
    c.RA = 2149325064;
    func_us_801C4A30(c, m);
    }
    c.V0 = mem.ReadU16(c.S1);
    // Substep 0 keeps the previous value at 25388, while other substeps store 32770.
    if (c.V0 == 0) {
    c.S0 = c.S0 | 1;
    goto L_flags_done;
    }
    c.S0 = c.S0 | 1;
    c.V0 = 4294934530;
    goto L_flags_store_anim;
L_flags_d:
    c.A0 = 1;
    c.A1 = 1;
    c.RA = 2149325100;
    func_us_801C4954(c, m);
    c.A0 = 1;
    c.A1 = 4;
    c.RA = 2149325112;
    func_us_801C4A30(c, m);
    c.S0 = 1048576;
    c.S0 = c.S0 | 2;
    goto L_flags_palette;
L_flags_e:
    c.A0 = 1;
    c.A1 = 1;
    c.RA = 2149325136;
    func_us_801C4954(c, m);
    c.S0 = 9437184;
    c.V0 = 33293;
    c.At = 2147942400;
    mem.WriteU16(c.At + 25326, (ushort)c.V0);
    c.S0 = c.S0 | 2;
    goto L_flags_call_4a30;
L_flags_f:
    c.A0 = 1;
    c.A1 = 1;
    c.RA = 2149325172;
    func_us_801C4954(c, m);
    c.S0 = 5242880;
    c.V0 = 2147942400;
    c.V0 = mem.ReadU16(c.V0 + 25350);
    // Only substep 0 stores 32770 at 25388 here.
    if (c.V0 != 0) {
    c.S0 = c.S0 | 1;
    } else {
    c.S0 = c.S0 | 1;
    c.V0 = 4294934530;
    c.At = 2147942400;
    mem.WriteU16(c.At + 25388, (ushort)c.V0);
    }
L_flags_call_4a30:
    c.A0 = 1;
    c.A1 = 4;
    c.RA = 2149325220;
    func_us_801C4A30(c, m);
    goto L_flags_done;
L_flags_g:
    c.A0 = 1;
    c.A1 = 1;
    c.RA = 2149325240;
    func_us_801C4954(c, m);
    c.A0 = 1;
    c.A1 = 4;
    c.RA = 2149325252;
    func_us_801C4A30(c, m);
    c.V0 = 4294934529;
    goto L_flags_store_anim;
L_flags_h:
    c.S0 = 1114112;
    c.A0 = 1;
    c.A1 = 1;
    c.RA = 2149325276;
    func_us_801C4954(c, m);
    c.A0 = 1;
    c.A1 = 4;
    c.RA = 2149325288;
    func_us_801C4A30(c, m);
    c.V0 = 4294934529;
    goto L_flags_store_anim;
L_flags_i:
    c.V1 = 2147942400;
    c.V1 = mem.ReadU16(c.V1 + 25350);
    c.V0 = 128;
    if (c.V1 != c.V0) {
    c.S0 = 1376256;
    } else {
    c.S0 = 1376256;
    // Substep 128 uses 1900544 instead of 1376256.
    c.S0 = 1900544;
    }
    c.A0 = 1;
    c.A1 = 1;
    c.RA = 2149325332;
    func_us_801C4954(c, m);
    c.A0 = 1;
    c.A1 = 4;
    c.RA = 2149325344;
    func_us_801C4A30(c, m);
    c.V0 = 4294934529;
    goto L_flags_store_anim;
L_flags_j:
    c.S0 = 1048576;
    c.A0 = 1;
    c.A1 = 1;
    c.RA = 2149325368;
    func_us_801C4954(c, m);
    c.A0 = 4;
    c.A1 = 48;
    c.RA = 2149325380;
    func_us_801C4A30(c, m);
    c.V0 = 4294934529;
    c.At = 2147942400;
    mem.WriteU16(c.At + 25388, (ushort)c.V0);
L_flags_palette:
    c.V0 = 33293;
    c.At = 2147942400;
    mem.WriteU16(c.At + 25326, (ushort)c.V0);
    goto L_flags_done;
L_flags_k:
    c.S0 = 1114112;
    c.S0 = c.S0 | 128;
    c.A0 = 1;
    c.A1 = 1;
    c.RA = 2149325432;
    func_us_801C4954(c, m);
L_flags_anim_1:
    c.V0 = 4294934529;
L_flags_store_anim:
    c.At = 2147942400;
    mem.WriteU16(c.At + 25388, (ushort)c.V0);
L_flags_done:
    c.V0 = 2149384192;
    c.V0 = (uint)(short)mem.ReadU16(c.V0 + 17184);
    if (c.V0 == 0) {
    c.V0 = 1048576;
    } else {
    c.V0 = 1048576;
    c.V0 = c.V0 | 16384;
    c.S0 = c.S0 | c.V0;
    c.A0 = 1;
    c.A1 = 1;
    c.RA = 2149325484;
    func_us_801C4954(c, m);
    }
    c.V0 = 2149384192;
    c.V0 = mem.ReadU32(c.V0 + 17224);
    c.V1 = 65536;
    c.At = 2149384192;
    mem.WriteU32(c.At + 17228, c.S0);
    // 327680 is 65536 | 262144. When last frame had 65536 and the new status has neither bit,
    // 17214 is set to 4 and 25326 is reset to 33280.
    c.V0 = c.V0 & c.V1;
    if (c.V0 == 0) {
    c.V0 = 327680;
    } else {
    c.V0 = 327680;
    c.V0 = c.S0 & c.V0;
    if (c.V0 != 0) {
    c.V0 = 4;
    } else {
    c.V0 = 4;
    c.At = 2149384192;
    mem.WriteU16(c.At + 17214, (ushort)c.V0);
    c.V0 = 33280;
    c.At = 2147942400;
    mem.WriteU16(c.At + 25326, (ushort)c.V0);
    }
    }
    c.A0 = 2149056512;
    c.A0 = c.A0 + 15612;
    c.A1 = 2149056512;
    c.A1 = c.A1 + 15680;
    c.RA = 2149325572;
    RBO5_PlayAnimation(c, m);
    c.A0 = 2149384192;
    c.A0 = mem.ReadU32(c.A0 + 17228);
    // With status bit 262144, 25364 is zeroed, and bit 15 of 25390 is set when 25386 is negative.
    // Otherwise 25364 takes 17328, minus bits 16 and 32 (65487 = 65535 - 48) when status bit 128
    // is set. It is then zeroed if 17210 or 17212 is nonzero.
    c.V0 = 262144;
    c.V0 = c.A0 & c.V0;
    if (c.V0 == 0) {
    c.V0 = c.A0 & 128;
    } else {
    c.V0 = c.A0 & 128;
    c.V0 = 2147942400;
    c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25386);
    if ((int)c.V0 < 0) {
    c.V0 = 2147942400;
    c.V0 = mem.ReadU16(c.V0 + 25390);
    c.V0 = c.V0 | 32768;
    c.At = 2147942400;
    mem.WriteU16(c.At + 25390, (ushort)c.V0);
    }
    c.At = 2147942400;
    mem.WriteU16(c.At + 25364, 0);
    goto L_init_afterimage;
    }
    c.A1 = 2147942400;
    c.A1 = c.A1 + 25364;
    c.V1 = 2149384192;
    c.V1 = mem.ReadU16(c.V1 + 17328);
    if (c.V0 == 0) {
    mem.WriteU16(c.A1, (ushort)c.V1);
    } else {
    mem.WriteU16(c.A1, (ushort)c.V1);
    c.V0 = c.V1 & 65487;
    mem.WriteU16(c.A1, (ushort)c.V0);
    }
    c.V0 = 2149384192;
    c.V0 = mem.ReadU16(c.V0 + 17210);
    c.V1 = 2149384192;
    c.V1 = mem.ReadU16(c.V1 + 17212);
    c.V0 = c.V0 | c.V1;
    if (c.V0 != 0) {
    mem.WriteU16(c.A1, 0);
    }
L_init_afterimage:
    c.RA = 2149325732;
    RBO5_InitPlayerAfterImage(c, m);
    c.A0 = 2149384192;
    c.A0 = mem.ReadU32(c.A0 + 17228);
    // S1 holds 17216 across the collision calls and is stored to 17220 afterwards.
    c.S1 = 2149384192;
    c.S1 = mem.ReadU32(c.S1 + 17216);
    c.V0 = c.A0 & 1;
    if (c.V0 != 0) {
    c.V0 = 9;
    } else {
    c.V0 = 9;
    c.V1 = 2147942400;
    c.V1 = mem.ReadU16(c.V1 + 25348);
    if (c.V1 == c.V0) {
    c.V0 = 131072;
    } else {
    c.V0 = 131072;
    c.V1 = 2147942400;
    c.V1 = mem.ReadU32(c.V1 + 25312);
    if ((int)c.V1 < 0) {
    c.V1 = 0u - c.V1;
    }
    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
    if (c.V0 == 0) {
    c.V0 = 8388608;
    goto L_single_collision;
    }
    c.V0 = 8388608;
    }
    }
    // Fast movement is checked in up to four quarter-velocity passes, stopping as soon as 25310
    // turns negative. This covers status bit 1, step 9, or |25312| above 131072. Velocities are
    // divided by 4 with an arithmetic shift and multiplied back afterwards, so the low two bits
    // are lost: -7 becomes -2 and then -8.
    c.V1 = 2147942400;
    c.V1 = c.V1 + 25312;
    c.V0 = mem.ReadU32(c.V1);
    c.V0 = (uint)((int)c.V0 >> 2);
    mem.WriteU32(c.V1, c.V0);
    c.V0 = 2147942400;
    c.V0 = mem.ReadU32(c.V0 + 25316);
    c.V1 = 2147942400;
    c.V1 = (uint)(short)mem.ReadU16(c.V1 + 25310);
    c.V0 = (uint)((int)c.V0 >> 2);
    c.At = 2147942400;
    mem.WriteU32(c.At + 25316, c.V0);
    // If 25310 is already negative, collision is skipped, and only 4294901760 is stored at 25308.
    if ((int)c.V1 < 0) {
    c.V1 = 4194304;
    } else {
    c.V1 = 4194304;
    c.V0 = 2149384192;
    c.V0 = mem.ReadU32(c.V0 + 17228);
    c.V0 = c.V0 & c.V1;
    // Only the first pass can take A0 = 1, and only when status bit 4194304 is clear. The later
    // passes always pass 0.
    if (c.V0 == 0) {
    c.A0 = 1;
    } else {
    c.A0 = 1;
    c.A0 = 0;
    }
    c.RA = 2149325912;
    RBO5_CheckStageCollision(c, m);
    c.S0 = 2147942400;
    c.S0 = c.S0 + 25310;
    c.V0 = (uint)(short)mem.ReadU16(c.S0);
    if ((int)c.V0 < 0) {
    c.V0 = 4294901760;
    goto L_store_ground;
    }
    c.V0 = 4294901760;
    c.A0 = 0;
    c.RA = 2149325944;
    RBO5_CheckStageCollision(c, m);
    c.V0 = (uint)(short)mem.ReadU16(c.S0);
    if ((int)c.V0 < 0) {
    c.V0 = 4294901760;
    goto L_store_ground;
    }
    c.V0 = 4294901760;
    c.A0 = 0;
    c.RA = 2149325968;
    RBO5_CheckStageCollision(c, m);
    c.V0 = (uint)(short)mem.ReadU16(c.S0);
    if ((int)c.V0 < 0) {
    c.V0 = 4294901760;
    goto L_store_ground;
    }
    c.V0 = 4294901760;
    c.A0 = 0;
    c.RA = 2149325992;
    RBO5_CheckStageCollision(c, m);
    c.V0 = (uint)(short)mem.ReadU16(c.S0);
    if ((int)c.V0 >= 0) goto L_restore_velocity;
    }
    c.V0 = 4294901760;
L_store_ground:
    c.At = 2147942400;
    mem.WriteU32(c.At + 25308, c.V0);
L_restore_velocity:
    c.V0 = 2147942400;
    c.V0 = c.V0 + 25312;
    c.V1 = mem.ReadU32(c.V0);
    c.A0 = 2147942400;
    c.A0 = mem.ReadU32(c.A0 + 25316);
    c.V1 = c.V1 << 2;
    c.A0 = c.A0 << 2;
    mem.WriteU32(c.V0, c.V1);
    c.At = 2147942400;
    mem.WriteU32(c.At + 25316, c.A0);
    goto L_collision_done;
L_single_collision:
    c.V0 = c.A0 & c.V0;
    if (c.V0 == 0) {
    c.A0 = 1;
    } else {
    c.A0 = 1;
    c.A0 = 0;
    }
    c.RA = 2149326092;
    RBO5_CheckStageCollision(c, m);
L_collision_done:
    c.At = 2149384192;
    mem.WriteU32(c.At + 17220, c.S1);
    c.RA = 2149326108;
    RBO5_DrawPlayerAfterImage(c, m);
    c.V1 = 2147942400;
    c.V1 = (uint)(short)mem.ReadU16(c.V1 + 25388);
    // 25388 is read sign-extended, so a stored 32770 reads back as 4294934530 and matches.
    c.V0 = 4294934530;
    if (c.V1 == c.V0) {
    c.V0 = 2147942400;
    c.V0 = mem.ReadU16(c.V0 + 25390);
    c.V1 = 2149384192;
    c.V1 = mem.ReadU16(c.V1 + 16364);
    // The pointer table at 2149253120 + 5748 is indexed by the low 15 bits of 25390. The halfword
    // table at 2149056512 + 4724 uses its low 16 bits, sign-extended and doubled. That halfword
    // plus the value at 16364 goes to offset 4 of the selected record.
    c.A0 = c.V0 & 32767;
    c.A0 = c.A0 << 2;
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 15);
    c.At = 2149056512;
    c.At = c.At + c.V0;
    c.V0 = mem.ReadU16(c.At + 4724);
    c.At = 2149253120;
    c.At = c.At + c.A0;
    c.A0 = mem.ReadU32(c.At + 5748);
    c.V1 = c.V1 + c.V0;
    mem.WriteU16(c.A0 + 4, (ushort)c.V1);
    }
    c.A1 = 2149384192;
    c.A1 = (uint)(short)mem.ReadU16(c.A1 + 17186);
    c.A0 = 2149253120;
    c.A0 = c.A0 + 11660;
    c.RA = 2149326216;
    SoTN_main.FntPrint(c, m);
    c.RA = mem.ReadU32(c.SP + 56);
    c.S5 = mem.ReadU32(c.SP + 52);
    c.S4 = mem.ReadU32(c.SP + 48);
    c.S3 = mem.ReadU32(c.SP + 44);
    c.S2 = mem.ReadU32(c.SP + 40);
    c.S1 = mem.ReadU32(c.SP + 36);
    c.S0 = mem.ReadU32(c.SP + 32);
    c.SP = c.SP + 64;
    return;
    }
#endif
}
