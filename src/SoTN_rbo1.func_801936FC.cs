using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Context = ZalriVel.Runtime.Context.CpuContext;
using Memory = ZalriVel.Runtime.Memory.IMemory;
using PSMemory = ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled;

public static partial class SoTN_rbo1
{
    /// <summary>
    /// Per-frame update for the entity whose address arrives in A0. Each frame it advances the
    /// angle at 0x1E, handles the flag 0x100 at 0x34, then dispatches on the step value at 0x2C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801936FC(Context c, Memory m)
    {
        PSMemory mem = (PSMemory)m;

        // Opens a 0x30-byte frame and saves RA and S0–S5. The handlers from 0x801937E0 to
        // 0x80193BEC leave through L_80193C04, which restores them.
        c.SP -= 0x30; // addiu         $sp, $sp, -0x30
        mem.WriteU32(c.SP + 0x0018, c.S2); // sw            $s2, $24($sp)
        // S2 holds the entity for the whole routine. Every offset read through S2 is a field of
        // that entity.
        c.S2 = c.A0; // ori           $s2, $a0, 0
        mem.WriteU32(c.SP + 0x0028, c.RA); // sw            $ra, $40($sp)
        mem.WriteU32(c.SP + 0x0024, c.S5); // sw            $s5, $36($sp)
        mem.WriteU32(c.SP + 0x0020, c.S4); // sw            $s4, $32($sp)
        mem.WriteU32(c.SP + 0x001C, c.S3); // sw            $s3, $28($sp)
        mem.WriteU32(c.SP + 0x0014, c.S1); // sw            $s1, $20($sp)
        mem.WriteU32(c.SP + 0x0010, c.S0); // sw            $s0, $16($sp)
        // The angle at 0x1E advances by 16 every frame, before any step check. This includes
        // frames where the entity is destroyed or the step is out of range. The 16-bit store
        // wraps, and with rcos/rsin using 4096 per turn, one revolution takes 256 frames.
        c.V0 = mem.ReadU16(c.S2 + 0x001E); // lhu           $v0, 30($s2)
        c.V1 = 0x800E_0000; // lui           $v1, 0x800E
        c.V1 = mem.ReadU32(c.V1 + 0x1F1C); // lw            $v1, 7964($v1)
        c.V0 = c.V0 + 0x0010; // addiu         $v0, $v0, 16
        c.V1 = c.V1 & 0x2; // andi          $v1, $v1, 2
        mem.WriteU16(c.S2 + 0x001E, (ushort)c.V0); // sh            $v0, 30($s2)
        // Bit 2 of the global word at 0x800E1F1C forces flag 0x100 on. The block below then runs
        // this same frame.
        if (c.V1 != 0) // beqz          $v1
        {
            c.V0 = mem.ReadU32(c.S2 + 0x0034); // lw            $v0, 52($s2)
            c.V0 = c.V0 | 0x100; // ori           $v0, $v0, 0x100
            mem.WriteU32(c.S2 + 0x0034, c.V0); // sw            $v0, 52($s2)
        }
        c.V0 = mem.ReadU32(c.S2 + 0x0034); // lw            $v0, 52($s2)
        c.V0 = c.V0 & 0x100; // andi          $v0, $v0, 0x100
        // Once flag 0x100 is set, no step handler runs again. The entity spawns its child and is
        // destroyed on this frame.
        if (c.V0 != 0) // beqz          $v0
        {
            // The sound 0x680 is played before allocation, so it plays even when no child is
            // created.
            c.A0 = 0x680; // ori           $a0, $zero, 0x680
            c.RA = 0x8019_3768; // jal           RBO1_PlaySfxPositional
            RBO1_PlaySfxPositional(c, m);
            // The allocator gets the range 0x8007C0D8 to 0x8007E9F8, which is 0x2920 bytes.
            c.A0 = 0x8008_0000; // lui           $a0, 0x8008
            c.A0 = c.A0 - 0x3F28; // addiu         $a0, $a0, -0x3f28
            c.A1 = c.A0 + 0x2920; // addiu         $a1, $a0, 10528
            c.RA = 0x8019_3778; // jal           RBO1_AllocEntity
            RBO1_AllocEntity(c, m);
            c.S1 = c.V0; // ori           $s1, $v0, 0
            // A0 is loaded before the null test. Only CreateEntityFromEntity reads it.
            c.A0 = 2; // ori           $a0, $zero, 2
            if (c.S1 != 0) // beqz          $s1
            {
                c.A1 = c.S2; // ori           $a1, $s2, 0
                c.A2 = c.S1; // ori           $a2, $s1, 0
                c.RA = 0x8019_3790; // jal           RBO1_CreateEntityFromEntity
                RBO1_CreateEntityFromEntity(c, m);
                // The child gets 0x30 = 3. A nonzero 0x30 is what the initializer at 0x801937E0
                // tests to choose step 3 and add 6 to 0x24.
                c.V0 = 3; // ori           $v0, $zero, 3
                mem.WriteU16(c.S1 + 0x0030, (ushort)c.V0); // sh            $v0, 48($s1)
                c.V0 = mem.ReadU16(c.S2 + 0x0024); // lhu           $v0, 36($s2)
                mem.WriteU16(c.S1 + 0x0024, (ushort)c.V0); // sh            $v0, 36($s1)
            }
            // The entity is destroyed whether or not a child was allocated. The jump skips the
            // step dispatch entirely.
            c.A0 = c.S2; // ori           $a0, $s2, 0
            c.RA = 0x8019_37AC; // jal           DestroyEntity
            DestroyEntity_rbo1(c, m);
            goto L_80193C04;
        }
        // The step is read as unsigned 16-bit. Values of 7 or more skip to the epilogue and do
        // nothing else this frame.
        c.V1 = mem.ReadU16(c.S2 + 0x002C); // lhu           $v1, 44($s2)
        c.V0 = c.V1 < 7 ? 1u : 0u; // sltiu         $v0, $v1, 7
        if (c.V0 == 0) // beqz          $v0
        {
            c.V0 = c.V1 << 2; // sll           $v0, $v1, 2
            goto L_80193C04;
        }
        c.V0 = c.V1 << 2; // sll           $v0, $v1, 2
        // The jump table starts at 0x80191E2C with 4-byte entries. For example, step 3 reads the
        // entry at 0x80191E38.
        c.At = 0x8019_0000; // lui           $at, 0x8019
        c.At = c.At + c.V0; // addu          $at, $at, $v0
        c.V0 = mem.ReadU32(c.At + 0x1E2C); // lw            $v0, 7724($at)
        uint sw_target = c.V0;
        // This comparison tree maps the loaded table entry to a label in this method. It must list
        // every address the table can hold.
        if (sw_target <= 0x8019_3BEC)
        {
            if (sw_target <= 0x8019_3970)
            {
                if (sw_target == 0x8019_37E0) goto L_801937E0;
                if (sw_target == 0x8019_3838) goto L_80193838;
                if (sw_target == 0x8019_3970) goto L_80193970;
            }
            else
            {
                if (sw_target == 0x8019_3A9C) goto L_80193A9C;
                if (sw_target == 0x8019_3B68) goto L_80193B68;
                if (sw_target == 0x8019_3BEC) goto L_80193BEC;
            }
        }
        else if (sw_target <= 0x8019_48D8)
        {
            if (sw_target == 0x8019_3C04) goto L_80193C04;
            if (sw_target == 0x8019_4824) goto L_80194824;
            if (sw_target == 0x8019_48D8) goto L_801948D8;
        }
        else if (sw_target <= 0x8019_4900)
        {
            if (sw_target == 0x8019_48F4) goto L_801948F4;
            if (sw_target == 0x8019_4900) goto L_80194900;
        }
        else
        {
            if (sw_target == 0x8019_4A6C) goto L_80194A6C;
            if (sw_target == 0x8019_4B8C) goto L_80194B8C;
        }
        // Any table entry not matched above is handed to the dispatcher at that address.
        Dispatcher.Call(c, m, c.V0);
        return;

    // Initializer. It clears 0x56 and 0x3C, sets byte 0x19 to 3, and picks the next step from
    // 0x30.
    L_801937E0:
        c.A0 = 0x8018_0000; // lui           $a0, 0x8018
        c.A0 = c.A0 + 0x04AC; // addiu         $a0, $a0, 1196
        c.RA = 0x8019_37F0; // jal           RBO1_InitializeEntity
        RBO1_InitializeEntity(c, m);
        // A nonzero 0x30 gives step 3 with 0x24 raised by 6. Zero gives step 2 with 0x24 lowered
        // by 6.
        c.V1 = mem.ReadU16(c.S2 + 0x0030); // lhu           $v1, 48($s2)
        c.V0 = 3; // ori           $v0, $zero, 3
        mem.WriteU16(c.S2 + 0x0056, (ushort)0); // sh            $zero, 86($s2)
        mem.WriteU16(c.S2 + 0x003C, (ushort)0); // sh            $zero, 60($s2)
        mem.WriteU8(c.S2 + 0x0019, (byte)c.V0); // sb            $v0, 25($s2)
        if (c.V1 != 0) // beqz          $v1
        {
            c.V0 = mem.ReadU16(c.S2 + 0x0024); // lhu           $v0, 36($s2)
            c.V1 = 3; // ori           $v1, $zero, 3
            mem.WriteU16(c.S2 + 0x002C, (ushort)c.V1); // sh            $v1, 44($s2)
            c.V0 = c.V0 + 6; // addiu         $v0, $v0, 6
            mem.WriteU16(c.S2 + 0x0024, (ushort)c.V0); // sh            $v0, 36($s2)
            goto L_80193C04;
        }
        c.V0 = mem.ReadU16(c.S2 + 0x0024); // lhu           $v0, 36($s2)
        c.V1 = 2; // ori           $v1, $zero, 2
        mem.WriteU16(c.S2 + 0x002C, (ushort)c.V1); // sh            $v1, 44($s2)
        c.V0 = c.V0 - 6; // addiu         $v0, $v0, -6
        mem.WriteU16(c.S2 + 0x0024, (ushort)c.V0); // sh            $v0, 36($s2)
        goto L_80193C04;

    // Eases the entity toward a point on a circle around the entity at 0xA0. The value at 0x1A
    // shrinks as the distance grows.
    L_80193838:
        c.A0 = 0x8018_0000; // lui           $a0, 0x8018
        c.A0 = c.A0 + 0x860; // addiu         $a0, $a0, 2144
        c.A1 = c.S2; // ori           $a1, $s2, 0
        c.RA = 0x8019_3848; // jal           RBO1_AnimateEntity
        RBO1_AnimateEntity(c, m);
        // The angle is read signed, but it is only used as an rcos/rsin argument.
        c.S0 = (uint)(short)mem.ReadU16(c.S2 + 0x001E); // lh            $s0, 30($s2)
        // 0xA0 holds a pointer to another entity. Offsets +2 and +6 of that entity are the circle
        // centre.
        c.S1 = mem.ReadU32(c.S2 + 0x00A0); // lw            $s1, 160($s2)
        c.S4 = (uint)(short)mem.ReadU16(c.S1 + 0x0002); // lh            $s4, 2($s1)
        c.S5 = (uint)(short)mem.ReadU16(c.S1 + 0x0006); // lh            $s5, 6($s1)
        c.A0 = c.S0; // ori           $a0, $s0, 0
        c.RA = 0x8019_3864; // jal           rcos
        SoTN_main.rcos(c, m);
        c.A0 = c.S0; // ori           $a0, $s0, 0
        // Computes v*3*32, which is v*96, then shifts right by 12. The radius is therefore 96: cos
        // 4096 gives +96, cos 2048 gives +48.
        c.V1 = c.V0 << 1; // sll           $v1, $v0, 1
        c.V1 = c.V1 + c.V0; // addu          $v1, $v1, $v0
        c.V1 = c.V1 << 5; // sll           $v1, $v1, 5
        c.V1 = (uint)((int)c.V1 >> 12); // sra           $v1, $v1, 12
        c.S4 = c.S4 + c.V1; // addu          $s4, $s4, $v1
        c.RA = 0x8019_3880; // jal           rsin
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 1; // sll           $v1, $v0, 1
        c.V1 = c.V1 + c.V0; // addu          $v1, $v1, $v0
        c.V1 = c.V1 << 5; // sll           $v1, $v1, 5
        c.V1 = (uint)((int)c.V1 >> 12); // sra           $v1, $v1, 12
        c.S5 = c.S5 + c.V1; // addu          $s5, $s5, $v1
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x0002); // lh            $v0, 2($s2)
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 0x0006); // lh            $v1, 6($s2)
        // S3 and S1 are the offsets from this entity to the target point.
        c.S3 = c.S4 - c.V0; // subu          $s3, $s4, $v0
        c.S1 = c.S5 - c.V1; // subu          $s1, $s5, $v1
        // ratan2 takes the Y offset first, then the X offset.
        c.A0 = c.S1; // ori           $a0, $s1, 0
        c.A1 = c.S3; // ori           $a1, $s3, 0
        c.RA = 0x8019_38B0; // jal           ratan2
        SoTN_main.ratan2(c, m);
        // Only the low words of the squares are summed. Offsets beyond about 46340 overflow the
        // sum given to SquareRoot0.
        long _temp = (long)(int)c.S3 * (long)(int)c.S3; // mult          $s3, $s3
        c.LO = (uint)_temp;
        c.HI = (uint)(_temp >>> 32);
        c.V1 = c.LO; // mflo          $v1
        long _temp_2 = (long)(int)c.S1 * (long)(int)c.S1; // mult          $s1, $s1
        c.LO = (uint)_temp_2;
        c.HI = (uint)(_temp_2 >>> 32);
        c.S0 = c.V0; // ori           $s0, $v0, 0
        c.A0 = c.LO; // mflo          $a0
        c.A0 = c.V1 + c.A0; // addu          $a0, $v1, $a0
        c.RA = 0x8019_38D4; // jal           SquareRoot0
        SoTN_main.SquareRoot0(c, m);
        // S1 is the distance minus 3. It can go negative when the entity is within 3 of the
        // target.
        c.S1 = c.V0 - 3; // addiu         $s1, $v0, -3
        // Sign-extends the ratan2 result to 16 bits before it is used as an angle.
        c.S0 = c.S0 << 16; // sll           $s0, $s0, 16
        c.S0 = (uint)((int)c.S0 >> 16); // sra           $s0, $s0, 16
        c.A0 = c.S0; // ori           $a0, $s0, 0
        c.RA = 0x8019_38E8; // jal           rcos
        SoTN_main.rcos(c, m);
        long _temp_3 = (long)(int)c.S1 * (long)(int)c.V0; // mult          $s1, $v0
        c.LO = (uint)_temp_3;
        c.HI = (uint)(_temp_3 >>> 32);
        c.A0 = c.S0; // ori           $a0, $s0, 0
        c.V0 = c.LO; // mflo          $v0
        c.V0 = (uint)((int)c.V0 >> 12); // sra           $v0, $v0, 12
        // New position = target − (distance − 3) along the direction from the entity to the
        // target. This moves the entity 3 units closer each frame. For example, at distance 50 it
        // ends 47 from the target.
        c.V0 = c.S4 - c.V0; // subu          $v0, $s4, $v0
        mem.WriteU16(c.S2 + 0x0002, (ushort)c.V0); // sh            $v0, 2($s2)
        c.RA = 0x8019_3904; // jal           rsin
        SoTN_main.rsin(c, m);
        long _temp_4 = (long)(int)c.S1 * (long)(int)c.V0; // mult          $s1, $v0
        c.LO = (uint)_temp_4;
        c.HI = (uint)(_temp_4 >>> 32);
        c.V1 = 0x100; // ori           $v1, $zero, 0x100
        // 0x1A = 0x100 − S1, raised to at least 0x40. For example, S1 = 100 gives 156, and S1 =
        // 250 gives 6, which is raised to 64.
        c.V1 = c.V1 - c.S1; // subu          $v1, $v1, $s1
        mem.WriteU16(c.S2 + 0x001A, (ushort)c.V1); // sh            $v1, 26($s2)
        c.V1 = c.V1 << 16; // sll           $v1, $v1, 16
        c.V1 = (uint)((int)c.V1 >> 16); // sra           $v1, $v1, 16
        c.V1 = (uint)((int)c.V1 < 64 ? 1 : 0); // slti          $v1, $v1, 0x40
        c.V0 = c.LO; // mflo          $v0
        c.V0 = (uint)((int)c.V0 >> 12); // sra           $v0, $v0, 12
        c.V0 = c.S5 - c.V0; // subu          $v0, $s5, $v0
        mem.WriteU16(c.S2 + 0x0006, (ushort)c.V0); // sh            $v0, 6($s2)
        if (c.V1 != 0) // beqz          $v1
        {
            c.V0 = 0x40; // ori           $v0, $zero, 0x40
            mem.WriteU16(c.S2 + 0x001A, (ushort)c.V0); // sh            $v0, 26($s2)
        }
        // 0x1C always mirrors 0x1A after the clamp.
        c.V0 = mem.ReadU16(c.S2 + 0x001A); // lhu           $v0, 26($s2)
        mem.WriteU16(c.S2 + 0x001C, (ushort)c.V0); // sh            $v0, 28($s2)
        // S1 < 2 means the square root was below 5. The entity counts as arrived: 0x19 is cleared,
        // 0x24 gains 12, and func_8019919C runs with 4.
        c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0); // slti          $v0, $s1, 2
        // A0 = 4 is set before the branch. Only func_8019919C consumes it.
        c.A0 = 4; // ori           $a0, $zero, 4
        if (c.V0 == 0) goto L_80193C04; // beqz          $v0
        c.V0 = mem.ReadU16(c.S2 + 0x0024); // lhu           $v0, 36($s2)
        mem.WriteU8(c.S2 + 0x0019, (byte)0); // sb            $zero, 25($s2)
        c.V0 = c.V0 + 0xC; // addiu         $v0, $v0, 12
        mem.WriteU16(c.S2 + 0x0024, (ushort)c.V0); // sh            $v0, 36($s2)
        c.RA = 0x8019_3968; // jal           func_8019919C
        func_8019919C(c, m);
        goto L_80193C04;

    // Same approach as at 0x80193838 with a different animation. Here 0x1A grows with distance and
    // 0x24 is left unchanged on arrival.
    L_80193970:
        c.A0 = 0x8018_0000; // lui           $a0, 0x8018
        c.A0 = c.A0 + 0x868; // addiu         $a0, $a0, 2152
        c.A1 = c.S2; // ori           $a1, $s2, 0
        c.RA = 0x8019_3980; // jal           RBO1_AnimateEntity
        RBO1_AnimateEntity(c, m);
        c.S0 = (uint)(short)mem.ReadU16(c.S2 + 0x001E); // lh            $s0, 30($s2)
        c.S1 = mem.ReadU32(c.S2 + 0x00A0); // lw            $s1, 160($s2)
        c.S4 = (uint)(short)mem.ReadU16(c.S1 + 0x0002); // lh            $s4, 2($s1)
        c.S5 = (uint)(short)mem.ReadU16(c.S1 + 0x0006); // lh            $s5, 6($s1)
        c.A0 = c.S0; // ori           $a0, $s0, 0
        c.RA = 0x8019_399C; // jal           rcos
        SoTN_main.rcos(c, m);
        c.A0 = c.S0; // ori           $a0, $s0, 0
        c.V1 = c.V0 << 1; // sll           $v1, $v0, 1
        c.V1 = c.V1 + c.V0; // addu          $v1, $v1, $v0
        c.V1 = c.V1 << 5; // sll           $v1, $v1, 5
        c.V1 = (uint)((int)c.V1 >> 12); // sra           $v1, $v1, 12
        c.S4 = c.S4 + c.V1; // addu          $s4, $s4, $v1
        c.RA = 0x8019_39B8; // jal           rsin
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 1; // sll           $v1, $v0, 1
        c.V1 = c.V1 + c.V0; // addu          $v1, $v1, $v0
        c.V1 = c.V1 << 5; // sll           $v1, $v1, 5
        c.V1 = (uint)((int)c.V1 >> 12); // sra           $v1, $v1, 12
        c.S5 = c.S5 + c.V1; // addu          $s5, $s5, $v1
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x0002); // lh            $v0, 2($s2)
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 0x0006); // lh            $v1, 6($s2)
        c.S3 = c.S4 - c.V0; // subu          $s3, $s4, $v0
        c.S1 = c.S5 - c.V1; // subu          $s1, $s5, $v1
        c.A0 = c.S1; // ori           $a0, $s1, 0
        c.A1 = c.S3; // ori           $a1, $s3, 0
        c.RA = 0x8019_39E8; // jal           ratan2
        SoTN_main.ratan2(c, m);
        long _temp_5 = (long)(int)c.S3 * (long)(int)c.S3; // mult          $s3, $s3
        c.LO = (uint)_temp_5;
        c.HI = (uint)(_temp_5 >>> 32);
        c.V1 = c.LO; // mflo          $v1
        long _temp_6 = (long)(int)c.S1 * (long)(int)c.S1; // mult          $s1, $s1
        c.LO = (uint)_temp_6;
        c.HI = (uint)(_temp_6 >>> 32);
        c.S0 = c.V0; // ori           $s0, $v0, 0
        c.A0 = c.LO; // mflo          $a0
        c.A0 = c.V1 + c.A0; // addu          $a0, $v1, $a0
        c.RA = 0x8019_3A0C; // jal           SquareRoot0
        SoTN_main.SquareRoot0(c, m);
        c.S1 = c.V0 - 3; // addiu         $s1, $v0, -3
        c.S0 = c.S0 << 16; // sll           $s0, $s0, 16
        c.S0 = (uint)((int)c.S0 >> 16); // sra           $s0, $s0, 16
        c.A0 = c.S0; // ori           $a0, $s0, 0
        c.RA = 0x8019_3A20; // jal           rcos
        SoTN_main.rcos(c, m);
        long _temp_7 = (long)(int)c.S1 * (long)(int)c.V0; // mult          $s1, $v0
        c.LO = (uint)_temp_7;
        c.HI = (uint)(_temp_7 >>> 32);
        c.A0 = c.S0; // ori           $a0, $s0, 0
        c.V0 = c.LO; // mflo          $v0
        c.V0 = (uint)((int)c.V0 >> 12); // sra           $v0, $v0, 12
        c.V0 = c.S4 - c.V0; // subu          $v0, $s4, $v0
        mem.WriteU16(c.S2 + 0x0002, (ushort)c.V0); // sh            $v0, 2($s2)
        c.RA = 0x8019_3A3C; // jal           rsin
        SoTN_main.rsin(c, m);
        long _temp_8 = (long)(int)c.S1 * (long)(int)c.V0; // mult          $s1, $v0
        c.LO = (uint)_temp_8;
        c.HI = (uint)(_temp_8 >>> 32);
        // 0x1A = 0x100 + S1, capped at 0x1C0. For example, S1 = 100 gives 356, and S1 = 300 gives
        // 556, which is capped to 448.
        c.V1 = c.S1 + 0x100; // addiu         $v1, $s1, 0x100
        mem.WriteU16(c.S2 + 0x001A, (ushort)c.V1); // sh            $v1, 26($s2)
        c.V1 = c.V1 << 16; // sll           $v1, $v1, 16
        c.V1 = (uint)((int)c.V1 >> 16); // sra           $v1, $v1, 16
        c.V1 = (uint)((int)c.V1 < 449 ? 1 : 0); // slti          $v1, $v1, 0x1C1
        c.V0 = c.LO; // mflo          $v0
        c.V0 = (uint)((int)c.V0 >> 12); // sra           $v0, $v0, 12
        c.V0 = c.S5 - c.V0; // subu          $v0, $s5, $v0
        mem.WriteU16(c.S2 + 0x0006, (ushort)c.V0); // sh            $v0, 6($s2)
        if (c.V1 == 0) // bnez          $v1
        {
            c.V0 = 0x1C0; // ori           $v0, $zero, 0x1C0
            mem.WriteU16(c.S2 + 0x001A, (ushort)c.V0); // sh            $v0, 26($s2)
        }
        c.V0 = mem.ReadU16(c.S2 + 0x001A); // lhu           $v0, 26($s2)
        mem.WriteU16(c.S2 + 0x001C, (ushort)c.V0); // sh            $v0, 28($s2)
        c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0); // slti          $v0, $s1, 2
        if (c.V0 == 0) goto L_80193C04; // beqz          $v0
        mem.WriteU8(c.S2 + 0x0019, (byte)0); // sb            $zero, 25($s2)
        c.A0 = 4; // ori           $a0, $zero, 4
        c.RA = 0x8019_3A94; // jal           func_8019919C
        func_8019919C(c, m);
        goto L_80193C04;

    // Holds the entity on the circle for a countdown stored in 0x80.
    L_80193A9C:
        c.V0 = mem.ReadU16(c.S2 + 0x002E); // lhu           $v0, 46($s2)
        // 0x2E is a first-entry flag. Only the first frame sets the countdown to 0x80, sets 0x3C
        // to 3, and bumps 0x2E.
        if (c.V0 != 0) // bnez          $v0
        {
            c.V0 = 0x80; // ori           $v0, $zero, 0x80
        }
        else
        {
            c.V0 = 0x80; // ori           $v0, $zero, 0x80
            mem.WriteU16(c.S2 + 0x0080, (ushort)c.V0); // sh            $v0, 128($s2)
            c.V0 = mem.ReadU16(c.S2 + 0x002E); // lhu           $v0, 46($s2)
            c.V1 = 3; // ori           $v1, $zero, 3
            mem.WriteU16(c.S2 + 0x003C, (ushort)c.V1); // sh            $v1, 60($s2)
            c.V0 = c.V0 + 1; // addiu         $v0, $v0, 1
            mem.WriteU16(c.S2 + 0x002E, (ushort)c.V0); // sh            $v0, 46($s2)
        }
        c.A0 = 0x8018_0000; // lui           $a0, 0x8018
        c.A0 = c.A0 + 0x854; // addiu         $a0, $a0, 2132
        c.A1 = c.S2; // ori           $a1, $s2, 0
        c.RA = 0x8019_3AD4; // jal           RBO1_AnimateEntity
        RBO1_AnimateEntity(c, m);
        // The entity turns to face the player only on frames where RBO1_AnimateEntity returns 0.
        if (c.V0 == 0) // bnez          $v0
        {
            c.RA = 0x8019_3AE4; // jal           RBO1_GetSideToPlayer
            RBO1_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1; // andi          $v0, $v0, 1
            mem.WriteU16(c.S2 + 0x0014, (ushort)c.V0); // sh            $v0, 20($s2)
        }
        // The position is set straight to centre + 96·(cos, sin) of 0x1E, with no easing.
        c.S0 = (uint)(short)mem.ReadU16(c.S2 + 0x001E); // lh            $s0, 30($s2)
        c.S1 = mem.ReadU32(c.S2 + 0x00A0); // lw            $s1, 160($s2)
        c.S3 = (uint)(short)mem.ReadU16(c.S1 + 0x0002); // lh            $s3, 2($s1)
        c.S1 = (uint)(short)mem.ReadU16(c.S1 + 0x0006); // lh            $s1, 6($s1)
        c.A0 = c.S0; // ori           $a0, $s0, 0
        c.RA = 0x8019_3B08; // jal           rcos
        SoTN_main.rcos(c, m);
        c.A0 = c.S0; // ori           $a0, $s0, 0
        c.V1 = c.V0 << 1; // sll           $v1, $v0, 1
        c.V1 = c.V1 + c.V0; // addu          $v1, $v1, $v0
        c.V1 = c.V1 << 5; // sll           $v1, $v1, 5
        c.V1 = (uint)((int)c.V1 >> 12); // sra           $v1, $v1, 12
        c.S3 = c.S3 + c.V1; // addu          $s3, $s3, $v1
        c.RA = 0x8019_3B24; // jal           rsin
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 1; // sll           $v1, $v0, 1
        c.V1 = c.V1 + c.V0; // addu          $v1, $v1, $v0
        c.V1 = c.V1 << 5; // sll           $v1, $v1, 5
        c.V1 = (uint)((int)c.V1 >> 12); // sra           $v1, $v1, 12
        c.V0 = mem.ReadU16(c.S2 + 0x0080); // lhu           $v0, 128($s2)
        c.S1 = c.S1 + c.V1; // addu          $s1, $s1, $v1
        mem.WriteU16(c.S2 + 0x0002, (ushort)c.S3); // sh            $s3, 2($s2)
        mem.WriteU16(c.S2 + 0x0006, (ushort)c.S1); // sh            $s1, 6($s2)
        // Only the low 16 bits are tested. Starting at 0x80, the count reaches 0 on the 128th
        // frame, and func_8019919C then runs with 5.
        c.V0 = c.V0 - 1; // addiu         $v0, $v0, -1
        mem.WriteU16(c.S2 + 0x0080, (ushort)c.V0); // sh            $v0, 128($s2)
        c.V0 = c.V0 << 16; // sll           $v0, $v0, 16
        if (c.V0 != 0) goto L_80193C04; // bnez          $v0
        c.A0 = 5; // ori           $a0, $zero, 5
        c.RA = 0x8019_3B60; // jal           func_8019919C
        func_8019919C(c, m);
        goto L_80193C04;

    // Launch. Velocity is aimed from this entity toward the entity at 0x800733D8.
    L_80193B68:
        c.A1 = 0x8007_0000; // lui           $a1, 0x8007
        c.A1 = c.A1 + 0x33D8; // addiu         $a1, $a1, 13272
        c.A0 = c.S2; // ori           $a0, $s2, 0
        c.RA = 0x8019_3B78; // jal           RBO1_GetAngleBetweenEntities
        RBO1_GetAngleBetweenEntities(c, m);
        // Sign-extends the returned angle to 16 bits.
        c.S0 = c.V0 << 16; // sll           $s0, $v0, 16
        c.S0 = (uint)((int)c.S0 >> 16); // sra           $s0, $s0, 16
        c.A0 = c.S0; // ori           $a0, $s0, 0
        c.RA = 0x8019_3B88; // jal           rcos
        SoTN_main.rcos(c, m);
        c.A0 = c.S0; // ori           $a0, $s0, 0
        // Computes v*5, shifts left by 15, then arithmetic right by 12, which equals v*40. For
        // example, cos 4096 gives 0x28000 stored at 0x8.
        c.V1 = c.V0 << 2; // sll           $v1, $v0, 2
        c.V1 = c.V1 + c.V0; // addu          $v1, $v1, $v0
        c.V1 = c.V1 << 15; // sll           $v1, $v1, 15
        c.V1 = (uint)((int)c.V1 >> 12); // sra           $v1, $v1, 12
        mem.WriteU32(c.S2 + 0x0008, c.V1); // sw            $v1, 8($s2)
        c.RA = 0x8019_3BA4; // jal           rsin
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 2; // sll           $v1, $v0, 2
        c.V1 = c.V1 + c.V0; // addu          $v1, $v1, $v0
        c.V1 = c.V1 << 15; // sll           $v1, $v1, 15
        c.V0 = mem.ReadU32(c.S2 + 0x0008); // lw            $v0, 8($s2)
        c.V1 = (uint)((int)c.V1 >> 12); // sra           $v1, $v1, 12
        mem.WriteU32(c.S2 + 0x000C, c.V1); // sw            $v1, 12($s2)
        // Facing at 0x14 is 0 only for positive X velocity. Zero or negative X velocity gives 1.
        if ((int)c.V0 > 0) // blez          $v0
        {
            mem.WriteU16(c.S2 + 0x0014, (ushort)0); // sh            $zero, 20($s2)
        }
        else
        {
            c.V0 = 1; // ori           $v0, $zero, 1
            mem.WriteU16(c.S2 + 0x0014, (ushort)c.V0); // sh            $v0, 20($s2)
        }
        // Sets bit 31 of 0x34 and advances the step. Control then falls through, so this frame
        // also runs func_80198910 and the animation.
        c.A0 = 0x8000_0000; // lui           $a0, 0x8000
        c.V0 = mem.ReadU16(c.S2 + 0x002C); // lhu           $v0, 44($s2)
        c.V1 = mem.ReadU32(c.S2 + 0x0034); // lw            $v1, 52($s2)
        c.V0 = c.V0 + 1; // addiu         $v0, $v0, 1
        c.V1 = c.V1 | c.A0; // or            $v1, $v1, $a0
        mem.WriteU32(c.S2 + 0x0034, c.V1); // sw            $v1, 52($s2)
        mem.WriteU16(c.S2 + 0x002C, (ushort)c.V0); // sh            $v0, 44($s2)
    // Shared per-frame motion and animation with the table at 0x80180854.
    L_80193BEC:
        c.RA = 0x8019_3BF4; // jal           func_80198910
        func_80198910(c, m);
        c.A0 = 0x8018_0000; // lui           $a0, 0x8018
        c.A0 = c.A0 + 0x854; // addiu         $a0, $a0, 2132
        c.A1 = c.S2; // ori           $a1, $s2, 0
        c.RA = 0x8019_3C04; // jal           RBO1_AnimateEntity
        RBO1_AnimateEntity(c, m);
    // Common exit for the handlers that use S2. It restores the saved registers in reverse and
    // releases the 0x30-byte frame.
    L_80193C04:
        c.RA = mem.ReadU32(c.SP + 0x0028); // lw            $ra, $40($sp)
        c.S5 = mem.ReadU32(c.SP + 0x0024); // lw            $s5, 36($sp)
        c.S4 = mem.ReadU32(c.SP + 0x0020); // lw            $s4, 32($sp)
        c.S3 = mem.ReadU32(c.SP + 0x001C); // lw            $s3, 28($sp)
        c.S2 = mem.ReadU32(c.SP + 0x0018); // lw            $s2, 24($sp)
        c.S1 = mem.ReadU32(c.SP + 0x0014); // lw            $s1, 20($sp)
        c.S0 = mem.ReadU32(c.SP + 0x0010); // lw            $s0, 16($sp)
        c.SP = c.SP + 0x30; // addiu         $sp, $sp, 0x30
        return;

    // Initializes the entity addressed by S1 from a 12-byte record chosen by 0x30.
    L_80194824:
        c.A0 = 0x8018_0000; // lui           $a0, 0x8018
        c.A0 = c.A0 + 0x440; // addiu         $a0, $a0, 1088
        c.RA = 0x8019_4834; // jal           RBO1_InitializeEntity
        RBO1_InitializeEntity(c, m);
        // The record index is bits 0–3 of 0x30. Record = 0x8018094C + index*12, so index 5 gives
        // 0x80180988.
        c.A0 = mem.ReadU16(c.S1 + 0x0030); // lhu           $a0, 48($s1)
        c.V0 = 0x8018_0000; // lui           $v0, 0x8018
        c.V0 = c.V0 + 0x94C; // addiu         $v0, $v0, 2380
        c.A0 = c.A0 & 0xF; // andi          $a0, $a0, 0xF
        c.V1 = c.A0 << 1; // sll           $v1, $a0, 1
        c.V1 = c.V1 + c.A0; // addu          $v1, $v1, $a0
        c.V1 = c.V1 << 2; // sll           $v1, $v1, 2
        c.V1 = c.V1 + c.V0; // addu          $v1, $v1, $v0
        c.V0 = mem.ReadU16(c.V1 + 0x0004); // lhu           $v0, 4($v1)
        // The halfword at record +4 is offset by 0x2E0 before it is stored at 0x16.
        c.V0 = c.V0 + 0x2E0; // addiu         $v0, $v0, 736
        mem.WriteU16(c.S1 + 0x0016, (ushort)c.V0); // sh            $v0, 22($s1)
        c.V0 = mem.ReadU8(c.V1 + 0x0006); // lbu           $v0, 6($v1)
        mem.WriteU8(c.S1 + 0x0018, (byte)c.V0); // sb            $v0, 24($s1)
        c.V0 = mem.ReadU16(c.V1); // lhu           $v0, 0($v1)
        mem.WriteU16(c.S1 + 0x0054, (ushort)c.V0); // sh            $v0, 84($s1)
        c.V0 = mem.ReadU16(c.V1 + 0x0002); // lhu           $v0, 2($v1)
        mem.WriteU16(c.S1 + 0x005A, (ushort)c.V0); // sh            $v0, 90($s1)
        c.V0 = mem.ReadU32(c.V1 + 0x0008); // lw            $v0, 8($v1)
        c.V1 = mem.ReadU16(c.S1 + 0x0030); // lhu           $v1, 48($s1)
        // The step becomes index+1, so it runs from 1 to 16.
        c.A0 = c.A0 + 1; // addiu         $a0, $a0, 1
        mem.WriteU16(c.S1 + 0x002C, (ushort)c.A0); // sh            $a0, 44($s1)
        mem.WriteU32(c.S1 + 0x0080, c.V0); // sw            $v0, 128($s1)
        // The high byte of 0x30 replaces 0x24 only when it is nonzero.
        c.V0 = c.V1 & 0xFF00; // andi          $v0, $v1, 0xFF00
        c.V0 = c.V0 >> 8; // srl           $v0, $v0, 8
        if (c.V0 != 0) // beqz          $v0
        {
            mem.WriteU16(c.S1 + 0x0024, (ushort)c.V0); // sh            $v0, 36($s1)
        }
        c.V0 = mem.ReadU16(c.S1 + 0x0030); // lhu           $v0, 48($s1)
        c.V0 = c.V0 & 0xF0; // andi          $v0, $v0, 0xF0
        // Any of bits 4–7 in 0x30 overrides 0x16 and 0x18 and forces facing 1.
        if (c.V0 != 0) // beqz          $v0
        {
            c.V0 = 0x819F; // ori           $v0, $zero, 0x819F
            mem.WriteU16(c.S1 + 0x0016, (ushort)c.V0); // sh            $v0, 22($s1)
            c.V0 = 0x10; // ori           $v0, $zero, 0x10
            mem.WriteU8(c.S1 + 0x0018, (byte)c.V0); // sb            $v0, 24($s1)
            c.V0 = 1; // ori           $v0, $zero, 1
            mem.WriteU16(c.S1 + 0x0014, (ushort)c.V0); // sh            $v0, 20($s1)
        }
        else
        {
            c.V0 = 0x819F; // ori           $v0, $zero, 0x819F
        }
        // Control passes to func_80194C38 instead of the epilogue at L_80193C04.
        func_80194C38(c, m);
        return;

    // Runs the per-frame motion, then sets 0xC to 0xFFFF0000 on every frame.
    L_801948D8:
        c.RA = 0x8019_48E0; // jal           func_80198910
        func_80198910(c, m);
        c.A1 = c.S1; // ori           $a1, $s1, 0
        c.A0 = mem.ReadU32(c.S1 + 0x0080); // lw            $a0, 128($s1)
        c.V0 = 0xFFFF_0000; // lui           $v0, 0xFFFF
        mem.WriteU32(c.S1 + 0x000C, c.V0); // sw            $v0, 12($s1)
        goto L_80194C20;

    L_801948F4:
        c.A0 = mem.ReadU32(c.S1 + 0x0080); // lw            $a0, 128($s1)
        c.A1 = c.S1; // ori           $a1, $s1, 0
        goto L_80194C20;

    // On first entry, derives a speed and an angle from bytes 0x88 and 0x89. On later frames it
    // only decays the velocity.
    L_80194900:
        c.V0 = mem.ReadU16(c.S1 + 0x002E); // lhu           $v0, 46($s1)
        if (c.V0 == 0) // bnez          $v0
        {
            // Sets bit 4 of 0x19 once, on first entry.
            c.V0 = mem.ReadU8(c.S1 + 0x0019); // lbu           $v0, 25($s1)
            c.V1 = mem.ReadU8(c.S1 + 0x0088); // lbu           $v1, 136($s1)
            c.V0 = c.V0 | 4; // ori           $v0, $v0, 4
            mem.WriteU8(c.S1 + 0x0019, (byte)c.V0); // sb            $v0, 25($s1)
            c.V0 = 1; // ori           $v0, $zero, 1
            // Byte 0x88 chooses the angle adjustment. Value 1 subtracts, value 2 adds, and any
            // other value leaves 0x84 unchanged.
            if (c.V1 != c.V0) // beq           $v1, $v0
            {
                c.V0 = 2; // ori           $v0, $zero, 2
                c.A0 = 0x9249_0000; // lui           $a0, 0x9249
                if (c.V1 == c.V0) goto L_80194974; // beq           $v1, $v0
                goto L_80194990;
            }
            c.V0 = 2; // ori           $v0, $zero, 2
            c.V0 = mem.ReadU8(c.S1 + 0x0089); // lbu           $v0, 137($s1)
            c.V0 = c.V0 < 4 ? 1u : 0u; // sltiu         $v0, $v0, 4
            c.A0 = 0x9249_0000; // lui           $a0, 0x9249
            // With mode 1, a 0x89 below 4 leaves both fields alone. For example, 0x89 = 7 becomes
            // 4 and 0x84 loses 0x800.
            if (c.V0 != 0) goto L_80194990; // bnez          $v0
            c.V0 = mem.ReadU8(c.S1 + 0x0089); // lbu           $v0, 137($s1)
            c.V1 = mem.ReadU16(c.S1 + 0x0084); // lhu           $v1, 132($s1)
            c.V0 = c.V0 + 253; // addiu         $v0, $v0, 0xFD
            c.V1 = c.V1 - 2048; // addiu         $v1, $v1, -0x800
            mem.WriteU8(c.S1 + 0x0089, (byte)c.V0); // sb            $v0, 137($s1)
            mem.WriteU16(c.S1 + 0x0084, (ushort)c.V1); // sh            $v1, 132($s1)
            goto L_80194990;
        // Mode 2 adds 0x89*192 to the angle. For example, 0x89 = 4 adds 768.
        L_80194974:
            c.V0 = mem.ReadU8(c.S1 + 0x0089); // lbu           $v0, 137($s1)
            c.V1 = c.V0 << 1; // sll           $v1, $v0, 1
            c.V1 = c.V1 + c.V0; // addu          $v1, $v1, $v0
            c.V0 = mem.ReadU16(c.S1 + 0x0084); // lhu           $v0, 132($s1)
            c.V1 = c.V1 << 6; // sll           $v1, $v1, 6
            c.V0 = c.V0 + c.V1; // addu          $v0, $v0, $v1
            mem.WriteU16(c.S1 + 0x0084, (ushort)c.V0); // sh            $v0, 132($s1)
        L_80194990:
            c.V0 = mem.ReadU8(c.S1 + 0x0089); // lbu           $v0, 137($s1)
            // The multiply-high by 0x92492493 with the add and shift divides by 28, rounding
            // toward zero. So S0 = 0x89*320/28; for example, 0x89 = 7 gives 80.
            c.A0 = c.A0 | 0x2493; // ori           $a0, $a0, 0x2493
            c.V1 = c.V0 << 2; // sll           $v1, $v0, 2
            c.V1 = c.V1 + c.V0; // addu          $v1, $v1, $v0
            c.V1 = c.V1 << 6; // sll           $v1, $v1, 6
            long _temp_9 = (long)(int)c.V1 * (long)(int)c.A0; // mult          $v1, $a0
            c.LO = (uint)_temp_9;
            c.HI = (uint)(_temp_9 >>> 32);
            c.V0 = mem.ReadU16(c.S1 + 0x0084); // lhu           $v0, 132($s1)
            // The angle is wrapped to 0–4095, stored back, and copied to 0x1E.
            c.V0 = c.V0 & 0xFFF; // andi          $v0, $v0, 0xFFF
            mem.WriteU16(c.S1 + 0x0084, (ushort)c.V0); // sh            $v0, 132($s1)
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x0084); // lh            $a0, 132($s1)
            mem.WriteU16(c.S1 + 0x001E, (ushort)c.V0); // sh            $v0, 30($s1)
            c.S0 = c.HI; // mfhi          $s0
            c.S0 = c.S0 + c.V1; // addu          $s0, $s0, $v1
            c.S0 = (uint)((int)c.S0 >> 4); // sra           $s0, $s0, 4
            c.V1 = (uint)((int)c.V1 >> 31); // sra           $v1, $v1, 31
            c.S0 = c.S0 - c.V1; // subu          $s0, $s0, $v1
            c.RA = 0x8019_49D4; // jal           rsin
            SoTN_main.rsin(c, m);
            // The product is not shifted. With S0 = 80 and sin 4096, 0x8 becomes 0x50000. The Y
            // velocity uses the negated cosine product.
            long _temp_10 = (long)(int)c.S0 * (long)(int)c.V0; // mult          $s0, $v0
            c.LO = (uint)_temp_10;
            c.HI = (uint)(_temp_10 >>> 32);
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x0084); // lh            $a0, 132($s1)
            c.V0 = c.LO; // mflo          $v0
            mem.WriteU32(c.S1 + 0x0008, c.V0); // sw            $v0, 8($s1)
            c.RA = 0x8019_49E8; // jal           rcos
            SoTN_main.rcos(c, m);
            long _temp_11 = (long)(int)c.S0 * (long)(int)c.V0; // mult          $s0, $v0
            c.LO = (uint)_temp_11;
            c.HI = (uint)(_temp_11 >>> 32);
            c.V0 = mem.ReadU16(c.S1 + 0x002E); // lhu           $v0, 46($s1)
            c.V0 = c.V0 + 1; // addiu         $v0, $v0, 1
            mem.WriteU16(c.S1 + 0x002E, (ushort)c.V0); // sh            $v0, 46($s1)
            c.V0 = c.LO; // mflo          $v0
            c.V0 = 0 - c.V0; // negu          $v0, $v0
            mem.WriteU32(c.S1 + 0x000C, c.V0); // sw            $v0, 12($s1)
        }
        // From a 0x50 value of 13 upward, each frame removes a quarter of both velocities.
        c.V0 = mem.ReadU16(c.S1 + 0x0050); // lhu           $v0, 80($s1)
        c.V0 = c.V0 < 13 ? 1u : 0u; // sltiu         $v0, $v0, 0xD
        if (c.V0 == 0) // bnez          $v0
        {
            c.V1 = mem.ReadU32(c.S1 + 0x0008); // lw            $v1, 8($s1)
            c.V0 = c.V1; // ori           $v0, $v1, 0
            // Adding 3 to negative values makes the shift round toward zero. For example, 0x50000
            // becomes 0x3C000, and −5 becomes −4.
            if ((int)c.V1 < 0) // bgez          $v1
            {
                c.V0 = c.V1 + 3; // addiu         $v0, $v1, 3
            }
            c.V0 = (uint)((int)c.V0 >> 2); // sra           $v0, $v0, 2
            c.A0 = mem.ReadU32(c.S1 + 0x000C); // lw            $a0, 12($s1)
            c.V0 = c.V1 - c.V0; // subu          $v0, $v1, $v0
            mem.WriteU32(c.S1 + 0x0008, c.V0); // sw            $v0, 8($s1)
            c.V0 = c.A0; // ori           $v0, $a0, 0
            if ((int)c.A0 < 0) // bgez          $a0
            {
                c.V0 = c.A0 + 3; // addiu         $v0, $a0, 3
            }
            c.V0 = (uint)((int)c.V0 >> 2); // sra           $v0, $v0, 2
            c.V0 = c.A0 - c.V0; // subu          $v0, $a0, $v0
            mem.WriteU32(c.S1 + 0x000C, c.V0); // sw            $v0, 12($s1)
        }
        c.RA = 0x8019_4A60; // jal           func_80198910
        func_80198910(c, m);
        c.A0 = mem.ReadU32(c.S1 + 0x0080); // lw            $a0, 128($s1)
        c.A1 = c.S1; // ori           $a1, $s1, 0
        goto L_80194C20;

    // Curving motion. A start velocity of 40·(sin, −cos) is bent each frame by a turn rate stored
    // in 0x8C.
    L_80194A6C:
        c.V0 = mem.ReadU16(c.S1 + 0x002E); // lhu           $v0, 46($s1)
        if (c.V0 != 0) // bnez          $v0
        {
            c.V0 = 0xC; // ori           $v0, $zero, 0xC
        }
        else
        {
            c.V0 = 0xC; // ori           $v0, $zero, 0xC
            mem.WriteU8(c.S1 + 0x0019, (byte)c.V0); // sb            $v0, 25($s1)
            c.V0 = 0x80; // ori           $v0, $zero, 0x80
            mem.WriteU8(c.S1 + 0x006C, (byte)c.V0); // sb            $v0, 108($s1)
            c.RA = 0x8019_4A8C; // jal           0x80195144
            Dispatcher.Call(c, m, 0x8019_5144);
            // Facing is bit 0 of the value returned by 0x80195144.
            c.V0 = c.V0 & 1; // andi          $v0, $v0, 1
            mem.WriteU16(c.S1 + 0x0014, (ushort)c.V0); // sh            $v0, 20($s1)
            c.V0 = mem.ReadU16(c.S1 + 0x0014); // lhu           $v0, 20($s1)
            c.S0 = mem.ReadU16(c.S1 + 0x001E); // lhu           $s0, 30($s1)
            // The angle is mirrored when facing is 1, both here and on every later frame.
            if (c.V0 != 0) // beqz          $v0
            {
                c.S0 = 0 - c.S0; // negu          $s0, $s0
            }
            c.S0 = c.S0 << 16; // sll           $s0, $s0, 16
            c.S0 = (uint)((int)c.S0 >> 16); // sra           $s0, $s0, 16
            c.A0 = c.S0; // ori           $a0, $s0, 0
            c.RA = 0x8019_4AB8; // jal           rsin
            SoTN_main.rsin(c, m);
            c.A0 = c.S0; // ori           $a0, $s0, 0
            // Computes v*5 shifted left by 3, which equals v*40. For example, sin 4096 gives
            // 0x28000.
            c.V1 = c.V0 << 2; // sll           $v1, $v0, 2
            c.V1 = c.V1 + c.V0; // addu          $v1, $v1, $v0
            c.V1 = c.V1 << 3; // sll           $v1, $v1, 3
            mem.WriteU32(c.S1 + 0x0008, c.V1); // sw            $v1, 8($s1)
            c.RA = 0x8019_4AD0; // jal           rcos
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 2; // sll           $v1, $v0, 2
            c.V1 = c.V1 + c.V0; // addu          $v1, $v1, $v0
            c.V1 = c.V1 << 3; // sll           $v1, $v1, 3
            c.V1 = 0 - c.V1; // negu          $v1, $v1
            mem.WriteU32(c.S1 + 0x000C, c.V1); // sw            $v1, 12($s1)
            c.RA = 0x8019_4AE8; // jal           0x80195144
            Dispatcher.Call(c, m, 0x8019_5144);
            // 0x8C = returned value * 16 + 0x1000. For example, a return of 2 gives 0x1020.
            c.V0 = c.V0 << 4; // sll           $v0, $v0, 4
            c.V1 = mem.ReadU16(c.S1 + 0x002E); // lhu           $v1, 46($s1)
            c.V0 = c.V0 + 0x1000; // addiu         $v0, $v0, 0x1000
            mem.WriteU32(c.S1 + 0x008C, c.V0); // sw            $v0, 140($s1)
            c.V1 = c.V1 + 1; // addiu         $v1, $v1, 1
            mem.WriteU16(c.S1 + 0x002E, (ushort)c.V1); // sh            $v1, 46($s1)
        }
        c.RA = 0x8019_4B08; // jal           func_80198910
        func_80198910(c, m);
        c.S0 = mem.ReadU16(c.S1 + 0x001E); // lhu           $s0, 30($s1)
        c.V0 = mem.ReadU8(c.S1 + 0x006C); // lbu           $v0, 108($s1)
        c.V1 = mem.ReadU16(c.S1 + 0x0014); // lhu           $v1, 20($s1)
        // Adding 0xFF to the byte lowers it by one. 0x80 falls to 0x7F, and 0 wraps to 0xFF.
        c.V0 = c.V0 + 0xFF; // addiu         $v0, $v0, 0xFF
        mem.WriteU8(c.S1 + 0x006C, (byte)c.V0); // sb            $v0, 108($s1)
        if (c.V1 != 0) // beqz          $v1
        {
            c.S0 = 0 - c.S0; // negu          $s0, $s0
        }
        c.S0 = c.S0 << 16; // sll           $s0, $s0, 16
        c.S0 = (uint)((int)c.S0 >> 16); // sra           $s0, $s0, 16
        c.A0 = c.S0; // ori           $a0, $s0, 0
        c.RA = 0x8019_4B34; // jal           rsin
        SoTN_main.rsin(c, m);
        c.V1 = mem.ReadU32(c.S1 + 0x008C); // lw            $v1, 140($s1)
        // Adds (sin*0x8C)>>12 to the X velocity. For example, 0x8C = 0x1000 and sin 2048 add 2048.
        long _temp_12 = (long)(int)c.V0 * (long)(int)c.V1; // mult          $v0, $v1
        c.LO = (uint)_temp_12;
        c.HI = (uint)(_temp_12 >>> 32);
        c.A0 = c.S0; // ori           $a0, $s0, 0
        c.V1 = mem.ReadU32(c.S1 + 0x0008); // lw            $v1, 8($s1)
        c.V0 = c.LO; // mflo          $v0
        c.V0 = (uint)((int)c.V0 >> 12); // sra           $v0, $v0, 12
        c.V0 = c.V0 + c.V1; // addu          $v0, $v0, $v1
        mem.WriteU32(c.S1 + 0x0008, c.V0); // sw            $v0, 8($s1)
        c.RA = 0x8019_4B5C; // jal           rcos
        SoTN_main.rcos(c, m);
        c.V1 = mem.ReadU32(c.S1 + 0x008C); // lw            $v1, 140($s1)
        c.V1 = 0 - c.V1; // negu          $v1, $v1
        long _temp_13 = (long)(int)c.V1 * (long)(int)c.V0; // mult          $v1, $v0
        c.LO = (uint)_temp_13;
        c.HI = (uint)(_temp_13 >>> 32);
        c.A1 = c.S1; // ori           $a1, $s1, 0
        c.A0 = mem.ReadU32(c.S1 + 0x0080); // lw            $a0, 128($s1)
        c.V1 = mem.ReadU32(c.S1 + 0x000C); // lw            $v1, 12($s1)
        c.V0 = c.LO; // mflo          $v0
        c.V0 = (uint)((int)c.V0 >> 12); // sra           $v0, $v0, 12
        c.V0 = c.V0 + c.V1; // addu          $v0, $v0, $v1
        mem.WriteU32(c.S1 + 0x000C, c.V0); // sw            $v0, 12($s1)
        goto L_80194C20;

    // Thrown motion. The start velocity has a fixed upward part and a varied X part, and 0x90 is
    // added to the Y velocity each frame.
    L_80194B8C:
        c.V0 = mem.ReadU16(c.S1 + 0x002E); // lhu           $v0, 46($s1)
        if (c.V0 != 0) // bnez          $v0
        {
            c.V0 = 8; // ori           $v0, $zero, 8
        }
        else
        {
            c.V0 = 8; // ori           $v0, $zero, 8
            mem.WriteU8(c.S1 + 0x0019, (byte)c.V0); // sb            $v0, 25($s1)
            c.V0 = 0x80; // ori           $v0, $zero, 0x80
            mem.WriteU8(c.S1 + 0x006C, (byte)c.V0); // sb            $v0, 108($s1)
            c.RA = 0x8019_4BAC; // jal           0x80195144
            Dispatcher.Call(c, m, 0x8019_5144);
            c.V0 = c.V0 & 1; // andi          $v0, $v0, 1
            mem.WriteU16(c.S1 + 0x0014, (ushort)c.V0); // sh            $v0, 20($s1)
            c.RA = 0x8019_4BB8; // jal           0x80195144
            Dispatcher.Call(c, m, 0x8019_5144);
            // A0 = 0xFFFD8000, which is −0x28000 as the starting Y velocity.
            c.A0 = 0xFFFD_0000; // lui           $a0, 0xFFFD
            c.A0 = c.A0 | 0x8000; // ori           $a0, $a0, 0x8000
            // X velocity = returned value * 512 − 0x10000. For example, a return of 0 gives
            // −0x10000.
            c.V0 = c.V0 << 9; // sll           $v0, $v0, 9
            c.V1 = 0xFFFF_0000; // lui           $v1, 0xFFFF
            c.V0 = c.V0 + c.V1; // addu          $v0, $v0, $v1
            mem.WriteU32(c.S1 + 0x0008, c.V0); // sw            $v0, 8($s1)
            mem.WriteU32(c.S1 + 0x000C, c.A0); // sw            $a0, 12($s1)
            c.RA = 0x8019_4BD8; // jal           0x80195144
            Dispatcher.Call(c, m, 0x8019_5144);
            // 0x90 = −(returned value * 16) − 0x1000. For example, a return of 1 gives −0x1010.
            c.V0 = c.V0 << 4; // sll           $v0, $v0, 4
            c.V0 = 0 - c.V0; // negu          $v0, $v0
            c.V1 = mem.ReadU16(c.S1 + 0x002E); // lhu           $v1, 46($s1)
            c.V0 = c.V0 - 0x1000; // addiu         $v0, $v0, -0x1000
            mem.WriteU32(c.S1 + 0x0090, c.V0); // sw            $v0, 144($s1)
            c.V1 = c.V1 + 1; // addiu         $v1, $v1, 1
            mem.WriteU16(c.S1 + 0x002E, (ushort)c.V1); // sh            $v1, 46($s1)
        }
        c.RA = 0x8019_4BFC; // jal           func_80198910
        func_80198910(c, m);
        c.A1 = c.S1; // ori           $a1, $s1, 0
        c.A0 = mem.ReadU32(c.S1 + 0x0080); // lw            $a0, 128($s1)
        c.V0 = mem.ReadU32(c.S1 + 0x000C); // lw            $v0, 12($s1)
        c.A2 = mem.ReadU32(c.S1 + 0x0090); // lw            $a2, 144($s1)
        c.V1 = mem.ReadU8(c.S1 + 0x006C); // lbu           $v1, 108($s1)
        // The Y velocity changes by 0x90 and byte 0x6C drops by one on every frame after entry as
        // well.
        c.V0 = c.V0 + c.A2; // addu          $v0, $v0, $a2
        c.V1 = c.V1 + 0xFF; // addiu         $v1, $v1, 0xFF
        mem.WriteU32(c.S1 + 0x000C, c.V0); // sw            $v0, 12($s1)
        mem.WriteU8(c.S1 + 0x006C, (byte)c.V1); // sb            $v1, 108($s1)
    // Animates with the table pointer at 0x80. A nonzero result continues in func_80194C38, and
    // zero goes to the dispatcher at 0x80194C30.
    L_80194C20:
        c.RA = 0x8019_4C28; // jal           RBO1_AnimateEntity
        RBO1_AnimateEntity(c, m);
        if (c.V0 != 0) // bnez          $v0
        {
            func_80194C38(c, m);
            return;
        }
        Dispatcher.Call(c, m, 0x8019_4C30);
    }
}
