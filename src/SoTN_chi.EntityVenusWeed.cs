using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_chi
{
    /// <summary>
    /// This is the per-frame update for the weed whose slot arrives in A0 and is kept in S3. The
    /// step at +44 picks the behaviour, and +46 picks the sub-step inside Bloom and Dying. Every
    /// path except the two destroy paths ends in the sway update at L_UpdateLeaves.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityVenusWeed(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;

        c.SP -= 48;
        mem.WriteU32(c.SP + 36, c.S3);
        c.S3 = c.A0;                               // move       $s3, $a0
        mem.WriteU32(c.SP + 40, c.RA);
        mem.WriteU32(c.SP + 32, c.S2);
        mem.WriteU32(c.SP + 28, c.S1);
        mem.WriteU32(c.SP + 24, c.S0);
        // When flag 0x100 is set at +52 and the step is below 8, the step is forced to 8 before
        // dispatch. The step is reread afterwards, so the new step runs in this same frame.
        c.V0 = mem.ReadU32(c.S3 + 52);             // lw         $v0, 0x34($s3)
        c.V0 = c.V0 & 256;                         // andi       $v0, $v0, 0x100
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S3 + 44);         // lhu        $v0, 0x2c($s3)
            c.V0 = c.V0 < 8 ? 1u : 0u;             // sltiu      $v0, $v0, 8
            if (c.V0 != 0)
            {
                c.A0 = 8;                          // addiu      $a0, $zero, 0x8
                c.RA = 0x801AB818;
                SetStep_chi(c, m);
            }
        }
        // Steps 9 and above have no table entry and only run the sway update. Otherwise the
        // handler address comes from a table at 0x8019B304 + step * 4; for example, step 3 reads
        // 0x8019B310.
        c.V1 = mem.ReadU16(c.S3 + 44);             // lhu        $v1, 0x2c($s3)
        c.V0 = c.V1 < 9 ? 1u : 0u;                 // sltiu      $v0, $v1, 9
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;                      // sll        $v0, $v1, 2
            goto L_UpdateLeaves;
        }
        c.V0 = c.V1 << 2;                          // sll        $v0, $v1, 2
        c.At = 0x801A0000;                         // lui        $at, 0x801a
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At - 19708);          // lw         $v0, -0x4cfc($at)
        switch (c.V0)
        {
            case 0x801AB844: goto L_Init;
            case 0x801AB984: goto L_WaitToRise;
            case 0x801AB9B0: goto L_Idle;
            case 0x801ABA3C: goto L_Bloom;
            case 0x801ABC84: goto L_Animate;
            case 0x801ABC9C: goto L_Hurt;
            case 0x801ABCE8: goto L_Dying;
            case 0x801ABF38: goto L_UpdateLeaves;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    L_Init:
        c.A0 = 0x80180000;                         // lui        $a0, 0x8018
        c.A0 = c.A0 + 0x700;                       // addiu      $a0, $a0, 0x700
        c.RA = 0x801AB854;
        InitializeEntity_chi(c, m);
        c.A0 = 4;                                  // addiu      $a0, $zero, 0x4
        c.V0 = 1;                                  // addiu      $v0, $zero, 0x1
        mem.WriteU16(c.S3 + 16, (ushort)c.V0);     // sh         $v0, 0x10($s3)
        c.V0 = 0xFFFFFFF9;                         // addiu      $v0, $zero, -0x7
        mem.WriteU16(c.S3 + 18, (ushort)c.V0);     // sh         $v0, 0x12($s3)
        c.V0 = 0x80040000;                         // lui        $v0, 0x8004
        c.V0 = mem.ReadU32(c.V0 - 14408);          // lw         $v0, -0x3848($v0)
        c.A1 = 3;                                  // addiu      $a1, $zero, 0x3
        c.RA = 0x801AB87C;
        // The function pointer read here is called with 4 and 3. Its result is truncated to a
        // signed 16-bit value, and -1 (for example 0xFFFF) destroys the weed at once.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;                         // sll        $v0, $v0, 16
        c.A0 = (uint)((int)c.V0 >> 16);            // sra        $a0, $v0, 16
        c.V0 = 0xFFFFFFFF;                         // addiu      $v0, $zero, -0x1
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;                      // sll        $v0, $a0, 1
            goto L_Destroy;
        }
        // The index is multiplied by 52 with shifts and adds: ((i * 3) * 4 + i) * 4 = 52i. With
        // index 2 the chain starts at 0x80086FEC + 104 = 0x80087054. The index is kept at +100,
        // the first node at +124, and flag 0x800000 is set on +52.
        c.V0 = c.A0 << 1;                          // sll        $v0, $a0, 1
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A1 = c.V0 + c.V1;
        c.S2 = 0;
        c.T4 = 20;
        c.T3 = 538;
        c.T0 = 72;
        c.A3 = 128;
        c.A2 = 34;
        c.T2 = 0xFFFF;
        c.T1 = 8;
        c.V0 = mem.ReadU32(c.S3 + 52);
        c.V1 = 0x800000;
        mem.WriteU32(c.S3 + 100, c.A0);
        mem.WriteU32(c.S3 + 124, c.A1);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S3 + 52, c.V0);
        // The first two nodes are set up the same way, following the link at offset 0 after each.
        // Adding 0xFFFF to the 16-bit value from +36 stores that value minus 1 at offset 38; for
        // example, 0x0090 + 0xFFFF truncates to 0x008F.
        while (true)
        {
            Interrupts.Poll(c, m);
            mem.WriteU16(c.A1 + 26, (ushort)c.T4);
            mem.WriteU16(c.A1 + 14, (ushort)c.T3);
            mem.WriteU8(c.A1 + 36, (byte)c.T0);
            mem.WriteU8(c.A1 + 12, (byte)c.T0);
            mem.WriteU8(c.A1 + 48, (byte)c.A3);
            mem.WriteU8(c.A1 + 24, (byte)c.A3);
            mem.WriteU8(c.A1 + 25, (byte)0);
            mem.WriteU8(c.A1 + 13, (byte)0);
            mem.WriteU8(c.A1 + 49, (byte)c.A2);
            mem.WriteU8(c.A1 + 37, (byte)c.A2);
            c.V0 = mem.ReadU16(c.S3 + 36);
            c.S2 = c.S2 + 1;
            mem.WriteU16(c.A1 + 50, (ushort)c.T1);
            c.V0 = c.V0 + c.T2;
            mem.WriteU16(c.A1 + 38, (ushort)c.V0);
            c.V0 = (int)c.S2 < 2 ? 1u : 0u;
            c.A1 = mem.ReadU32(c.A1);
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = 20;
        }
        c.V0 = 20;
        // After two links A1 is the third node. It is saved at +128 and gets its own byte values,
        // with offset 38 set to +36 minus 2.
        mem.WriteU32(c.S3 + 128, c.A1);
        mem.WriteU16(c.A1 + 26, (ushort)c.V0);
        c.V0 = 538;
        mem.WriteU16(c.A1 + 14, (ushort)c.V0);
        c.V0 = 24;
        mem.WriteU8(c.A1 + 48, (byte)c.V0);
        mem.WriteU8(c.A1 + 24, (byte)c.V0);
        c.V0 = 48;
        mem.WriteU8(c.A1 + 25, (byte)c.V0);
        mem.WriteU8(c.A1 + 13, (byte)c.V0);
        c.V0 = 82;
        mem.WriteU8(c.A1 + 36, (byte)0);
        mem.WriteU8(c.A1 + 12, (byte)0);
        mem.WriteU8(c.A1 + 49, (byte)c.V0);
        mem.WriteU8(c.A1 + 37, (byte)c.V0);
        c.V0 = mem.ReadU16(c.S3 + 36);
        c.V1 = 8;
        mem.WriteU16(c.A1 + 50, (ushort)c.V1);
        c.V0 = c.V0 - 2;
        mem.WriteU16(c.A1 + 38, (ushort)c.V0);
        goto L_UpdateLeaves;
    // The weed moves to step 2 only once bit 0 of the result of the call at 0x801A169C is set.
    L_WaitToRise:
        c.A0 = 0x80180000;                         // lui        $a0, 0x8018
        c.A0 = c.A0 + 0x17F4;                      // addiu      $a0, $a0, 0x17f4
        c.RA = 0x801AB994;
        Dispatcher.Call(c, m, 0x801A169C);
        c.V0 = c.V0 & 1;                           // andi       $v0, $v0, 0x1
        if (c.V0 == 0) goto L_UpdateLeaves;
        c.A0 = 2;
        c.RA = 0x801AB9A8;
        SetStep_chi(c, m);
        goto L_UpdateLeaves;
    L_Idle:
        c.A0 = 0x80180000;                         // lui        $a0, 0x8018
        c.A0 = c.A0 + 0x18F8;                      // addiu      $a0, $a0, 0x18f8
        c.A1 = c.S3;
        c.RA = 0x801AB9C0;
        AnimateEntity_chi(c, m);
        c.RA = 0x801AB9C8;
        GetDistanceToPlayerX_chi(c, m);
        // This is a signed compare. A distance under 112 clears +60 and moves to step 3, and the
        // flag check below still runs this frame.
        c.V0 = (int)c.V0 < 112 ? 1u : 0u;          // slti       $v0, $v0, 0x70
        if (c.V0 != 0)
        {
            mem.WriteU16(c.S3 + 60, (ushort)0);    // sh         $zero, 0x3c($s3)
            c.A0 = 3;                              // addiu      $a0, $zero, 0x3
            c.RA = 0x801AB9E0;
            SetStep_chi(c, m);
        }
        c.V0 = mem.ReadU32(c.S3 + 52);             // lw         $v0, 0x34($s3)
        c.V0 = c.V0 & 256;                         // andi       $v0, $v0, 0x100
        // With flag 0x100 set, an entity of type 2 is created with +48 cleared and offset 6
        // lowered by 4, sound 1683 plays, and the weed is destroyed. Unlike L_Explode, this path
        // does not call PreventEntityFromRespawning.
        if (c.V0 == 0) goto L_UpdateLeaves;
        c.V0 = 0x80080000;                         // lui        $v0, 0x8008
        // The slot search covers 6016 bytes from 0x8007D858, which is 32 slots at the 188-byte
        // stride used for the child slots.
        c.A0 = c.V0 - 10152;                       // addiu      $a0, $v0, -0x27a8
        c.A1 = c.A0 + 6016;                        // addiu      $a1, $a0, 0x1780
        c.RA = 0x801ABA04;
        AllocEntity_chi(c, m);
        c.S0 = c.V0;                               // move       $s0, $v0
        // When no slot is free, only the sound plays, and the weed is still destroyed.
        if (c.S0 == 0)
        {
            c.A0 = 2;
        }
        else
        {
            c.A0 = 2;                              // addiu      $a0, $zero, 0x2
            c.A1 = c.S3;                           // move       $a1, $s3
            c.A2 = c.S0;                           // move       $a2, $s0
            c.RA = 0x801ABA1C;
            CreateEntityFromEntity_chi(c, m);
            c.V0 = mem.ReadU16(c.S0 + 6);          // lhu        $v0, 0x6($s0)
            mem.WriteU16(c.S0 + 48, (ushort)0);    // sh         $zero, 0x30($s0)
            c.V0 = c.V0 - 4;                       // addiu      $v0, $v0, -0x4
            mem.WriteU16(c.S0 + 6, (ushort)c.V0);  // sh         $v0, 0x6($s0)
        }
        c.A0 = 1683;                               // addiu      $a0, $zero, 0x693
        c.RA = 0x801ABA34;
        PlaySfxPositional_chi(c, m);
        goto L_Destroy;
    L_Bloom:
        c.A0 = 0x80180000;                         // lui        $a0, 0x8018
        c.A0 = c.A0 + 0x1904;                      // addiu      $a0, $a0, 0x1904
        c.A1 = c.S3;
        c.RA = 0x801ABA4C;
        AnimateEntity_chi(c, m);
        // Sub-steps 0 to 4 use a second table at 0x8019B32C, and 5 and above only sway. A3 counts
        // how many of a sub-step's limits were reached this frame.
        c.V1 = mem.ReadU16(c.S3 + 46);             // lhu        $v1, 0x2e($s3)
        c.V0 = c.V1 < 5 ? 1u : 0u;                 // sltiu      $v0, $v1, 0x5
        if (c.V0 == 0)
        {
            c.A3 = 0;
            goto L_UpdateLeaves;
        }
        c.A3 = 0;
        c.V0 = c.V1 << 2;                          // sll        $v0, $v1, 2
        c.At = 0x801A0000;                         // lui        $at, 0x801a
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At - 19668);          // lw         $v0, -0x4cd4($at)
        switch (c.V0)
        {
            case 0x801ABA7C: goto L_BloomGrow;
            case 0x801ABB4C: goto L_BloomOpen;
            case 0x801ABBFC: goto L_BloomSpawnHead;
            case 0x801ABC40: goto L_BloomSpawnLeaves;
            case 0x801ABF38: goto L_UpdateLeaves;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    // Width at +132 grows by one per frame up to 56, and height at +134 grows up to 34. Each limit
    // reached adds one to A3. Clamping happens before the draw, so the drawn size never exceeds
    // the limits.
    L_BloomGrow:
        c.V0 = mem.ReadU16(c.S3 + 132);            // lhu        $v0, 0x84($s3)
        c.V0 = c.V0 + 1;                           // addiu      $v0, $v0, 0x1
        mem.WriteU16(c.S3 + 132, (ushort)c.V0);    // sh         $v0, 0x84($s3)
        c.V0 = c.V0 << 16;                         // sll        $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> 16);            // sra        $v0, $v0, 16
        c.V0 = (int)c.V0 < 57 ? 1u : 0u;           // slti       $v0, $v0, 0x39
        if (c.V0 != 0)
        {
            c.V0 = 56;
        }
        else
        {
            c.V0 = 56;                             // addiu      $v0, $zero, 0x38
            mem.WriteU16(c.S3 + 132, (ushort)c.V0); // sh        $v0, 0x84($s3)
            c.A3 = c.A3 + 1;                       // addiu      $a3, $a3, 0x1
        }
        c.V0 = mem.ReadU16(c.S3 + 134);            // lhu        $v0, 0x86($s3)
        c.V0 = c.V0 + 1;                           // addiu      $v0, $v0, 0x1
        mem.WriteU16(c.S3 + 134, (ushort)c.V0);    // sh         $v0, 0x86($s3)
        c.V0 = c.V0 << 16;                         // sll        $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> 16);            // sra        $v0, $v0, 16
        c.V0 = (int)c.V0 < 35 ? 1u : 0u;           // slti       $v0, $v0, 0x23
        if (c.V0 != 0)
        {
            c.S2 = 0xFFFFFFFF;
        }
        else
        {
            c.S2 = 0xFFFFFFFF;                     // addiu      $s2, $zero, -0x1
            c.V0 = 34;                             // addiu      $v0, $zero, 0x22
            mem.WriteU16(c.S3 + 134, (ushort)c.V0); // sh        $v0, 0x86($s3)
            c.A3 = c.A3 + 1;                       // addiu      $a3, $a3, 0x1
        }
        c.T0 = 2;                                  // addiu      $t0, $zero, 0x2
        c.A1 = mem.ReadU32(c.S3 + 124);            // lw         $a1, 0x7c($s3)
        c.S1 = (uint)(short)mem.ReadU16(c.S3 + 2); // lh         $s1, 0x2($s3)
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 6); // lh         $a0, 0x6($s3)
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 134); // lh         $v0, 0x86($s3)
        c.A2 = c.S1;                               // move       $a2, $s1
        c.V1 = c.A0 - c.V0;                        // subu       $v1, $a0, $v0
        // Two passes with S2 = -1 and then +1 mirror the two halves around the x at +2. With x 100
        // and width 56, the outer vertices land at 44 and 156. Top vertices sit the height above
        // +6, and bottom vertices sit at +6.
        while (true)
        {
            Interrupts.Poll(c, m);
            mem.WriteU16(c.A1 + 32, (ushort)c.A2);     // sh         $a2, 0x20($a1)
            mem.WriteU16(c.A1 + 8, (ushort)c.A2);      // sh         $a2, 0x8($a1)
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 132); // lh         $v0, 0x84($s3)
            {
                long mult = (long)(int)c.V0 * (long)(int)c.S2;
                c.LO = (uint)mult;
                c.HI = (uint)(mult >> 32);
            }
            mem.WriteU16(c.A1 + 22, (ushort)c.V1);     // sh         $v1, 0x16($a1)
            mem.WriteU16(c.A1 + 10, (ushort)c.V1);     // sh         $v1, 0xa($a1)
            c.V0 = c.LO;                               // mflo       $v0
            c.V0 = c.S1 + c.V0;                        // addu       $v0, $s1, $v0
            mem.WriteU16(c.A1 + 44, (ushort)c.V0);     // sh         $v0, 0x2c($a1)
            mem.WriteU16(c.A1 + 20, (ushort)c.V0);     // sh         $v0, 0x14($a1)
            c.V0 = mem.ReadU16(c.S3 + 6);              // lhu        $v0, 0x6($s3)
            c.S2 = c.S2 + 2;                           // addiu      $s2, $s2, 0x2
            mem.WriteU16(c.A1 + 50, (ushort)c.T0);     // sh         $t0, 0x32($a1)
            mem.WriteU16(c.A1 + 46, (ushort)c.V0);     // sh         $v0, 0x2e($a1)
            mem.WriteU16(c.A1 + 34, (ushort)c.V0);     // sh         $v0, 0x22($a1)
            c.V0 = (int)c.S2 < 2 ? 1u : 0u;            // slti       $v0, $s2, 0x2
            c.A1 = mem.ReadU32(c.A1);                  // lw         $a1, 0x0($a1)
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = 2;                                  // addiu      $v0, $zero, 0x2
        }
        c.V0 = 2;
        goto L_CheckCount;
    // This uses the same pattern for the single node at +128: half-width +136 capped at 12 and
    // height +138 capped at 34, spanning x - w to x + w.
    L_BloomOpen:
        c.V0 = mem.ReadU16(c.S3 + 136);            // lhu        $v0, 0x88($s3)
        c.V0 = c.V0 + 1;                           // addiu      $v0, $v0, 0x1
        mem.WriteU16(c.S3 + 136, (ushort)c.V0);    // sh         $v0, 0x88($s3)
        c.V0 = c.V0 << 16;                         // sll        $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> 16);            // sra        $v0, $v0, 16
        c.V0 = (int)c.V0 < 13 ? 1u : 0u;           // slti       $v0, $v0, 0xd
        if (c.V0 != 0)
        {
            c.V0 = 12;
        }
        else
        {
            c.V0 = 12;                             // addiu      $v0, $zero, 0xc
            mem.WriteU16(c.S3 + 136, (ushort)c.V0); // sh        $v0, 0x88($s3)
            c.A3 = c.A3 + 1;                       // addiu      $a3, $a3, 0x1
        }
        c.V0 = mem.ReadU16(c.S3 + 138);            // lhu        $v0, 0x8a($s3)
        c.V0 = c.V0 + 1;                           // addiu      $v0, $v0, 0x1
        mem.WriteU16(c.S3 + 138, (ushort)c.V0);    // sh         $v0, 0x8a($s3)
        c.V0 = c.V0 << 16;                         // sll        $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> 16);            // sra        $v0, $v0, 16
        c.V0 = (int)c.V0 < 35 ? 1u : 0u;           // slti       $v0, $v0, 0x23
        if (c.V0 != 0)
        {
            c.V0 = 34;
        }
        else
        {
            c.V0 = 34;                             // addiu      $v0, $zero, 0x22
            mem.WriteU16(c.S3 + 138, (ushort)c.V0); // sh        $v0, 0x8a($s3)
            c.A3 = c.A3 + 1;                       // addiu      $a3, $a3, 0x1
        }
        c.A1 = mem.ReadU32(c.S3 + 128);            // lw         $a1, 0x80($s3)
        c.S1 = (uint)(short)mem.ReadU16(c.S3 + 2); // lh         $s1, 0x2($s3)
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 6); // lh         $v1, 0x6($s3)
        c.V0 = mem.ReadU16(c.S3 + 136);            // lhu        $v0, 0x88($s3)
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 138); // lh         $a0, 0x8a($s3)
        c.V0 = c.S1 - c.V0;                        // subu       $v0, $s1, $v0
        mem.WriteU16(c.A1 + 32, (ushort)c.V0);     // sh         $v0, 0x20($a1)
        mem.WriteU16(c.A1 + 8, (ushort)c.V0);      // sh         $v0, 0x8($a1)
        c.V0 = mem.ReadU16(c.S3 + 136);            // lhu        $v0, 0x88($s3)
        c.V1 = c.V1 - c.A0;                        // subu       $v1, $v1, $a0
        mem.WriteU16(c.A1 + 22, (ushort)c.V1);     // sh         $v1, 0x16($a1)
        mem.WriteU16(c.A1 + 10, (ushort)c.V1);     // sh         $v1, 0xa($a1)
        c.V0 = c.V0 + c.S1;                        // addu       $v0, $v0, $s1
        mem.WriteU16(c.A1 + 44, (ushort)c.V0);     // sh         $v0, 0x2c($a1)
        mem.WriteU16(c.A1 + 20, (ushort)c.V0);     // sh         $v0, 0x14($a1)
        c.V1 = mem.ReadU16(c.S3 + 6);              // lhu        $v1, 0x6($s3)
        c.V0 = 2;                                  // addiu      $v0, $zero, 0x2
        mem.WriteU16(c.A1 + 50, (ushort)c.V0);     // sh         $v0, 0x32($a1)
        c.V0 = 2;                                  // addiu      $v0, $zero, 0x2
        mem.WriteU16(c.A1 + 46, (ushort)c.V1);     // sh         $v1, 0x2e($a1)
        mem.WriteU16(c.A1 + 34, (ushort)c.V1);     // sh         $v1, 0x22($a1)
        goto L_CheckCount;
    // Type 42 is spawned into the slot right after this one (S3 + 188). S3 + 190 and S3 + 194 are
    // that slot's offsets 2 and 6, set to this x and to y - 27. S3 + 208 gets bit 0 of the side to
    // the player and S3 + 224 a copy of +36. The sub-step is advanced here directly, not through
    // L_CheckCount.
    L_BloomSpawnHead:
        c.A0 = 42;                                 // addiu      $a0, $zero, 0x2a
        c.A1 = c.S3 + 188;                         // addiu      $a1, $s3, 0xbc
        c.RA = 0x801ABC08;
        CreateEntityFromCurrentEntity_chi(c, m);
        c.V0 = mem.ReadU16(c.S3 + 6);              // lhu        $v0, 0x6($s3)
        c.V1 = mem.ReadU16(c.S3 + 2);              // lhu        $v1, 0x2($s3)
        c.V0 = c.V0 - 27;                          // addiu      $v0, $v0, -0x1b
        mem.WriteU16(c.S3 + 190, (ushort)c.V1);    // sh         $v1, 0xbe($s3)
        mem.WriteU16(c.S3 + 194, (ushort)c.V0);    // sh         $v0, 0xc2($s3)
        c.RA = 0x801ABC20;
        GetSideToPlayer_chi(c, m);
        c.V0 = c.V0 & 1;                           // andi       $v0, $v0, 0x1
        mem.WriteU16(c.S3 + 208, (ushort)c.V0);    // sh         $v0, 0xd0($s3)
        c.V0 = mem.ReadU16(c.S3 + 46);             // lhu        $v0, 0x2e($s3)
        c.V1 = mem.ReadU16(c.S3 + 36);             // lhu        $v1, 0x24($s3)
        c.V0 = c.V0 + 1;                           // addiu      $v0, $v0, 0x1
        mem.WriteU16(c.S3 + 224, (ushort)c.V1);    // sh         $v1, 0xe0($s3)
        mem.WriteU16(c.S3 + 46, (ushort)c.V0);     // sh         $v0, 0x2e($s3)
        goto L_UpdateLeaves;
    // The ten slots after the head (S3 + 376 up to S3 + 376 + 9 * 188) are filled with type 43.
    // Each gets its index 0 to 9 at offset 48 and this entity's +36 plus 1 at offset 36. The head
    // copies +36 as it is, and the chain nodes hold it minus 1 and minus 2 at offset 38.
    L_BloomSpawnLeaves:
        c.S0 = c.S3 + 376;                         // addiu      $s0, $s3, 0x178
        c.S2 = 0;                                  // addiu      $s2, $zero, 0x0
        c.S1 = c.S3 + 412;                         // addiu      $s1, $s3, 0x19c
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = 43;                             // addiu      $a0, $zero, 0x2b
            c.A1 = c.S0;                           // move       $a1, $s0
            c.RA = 0x801ABC58;
            CreateEntityFromCurrentEntity_chi(c, m);
            mem.WriteU16(c.S1 + 12, (ushort)c.S2); // sh         $s2, 0xc($s1)
            c.S2 = c.S2 + 1;                       // addiu      $s2, $s2, 0x1
            c.V0 = mem.ReadU16(c.S3 + 36);         // lhu        $v0, 0x24($s3)
            c.S0 = c.S0 + 188;                     // addiu      $s0, $s0, 0xbc
            c.V0 = c.V0 + 1;                       // addiu      $v0, $v0, 0x1
            mem.WriteU16(c.S1, (ushort)c.V0);      // sh         $v0, 0x0($s1)
            c.V0 = (int)c.S2 < 10 ? 1u : 0u;       // slti       $v0, $s2, 0xa
            if (c.V0 == 0)
            {
                break;
            }
            c.S1 = c.S1 + 188;                     // addiu      $s1, $s1, 0xbc
        }
        c.S1 = c.S1 + 188;
        goto L_NextSubStep;
    L_Animate:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x18F8;
        c.A1 = c.S3;
        c.RA = 0x801ABC94;
        AnimateEntity_chi(c, m);
        goto L_UpdateLeaves;
    // A nonzero byte at +145 is consumed and restarts a 48-frame timer at +140. While the timer
    // runs, the bloom animation plays and the timer counts down by one per frame.
    L_Hurt:
        c.V0 = mem.ReadU8(c.S3 + 145);
        if (c.V0 == 0)
        {
            c.V0 = 48;
        }
        else
        {
            c.V0 = 48;
            mem.WriteU8(c.S3 + 145, (byte)0);
            mem.WriteU16(c.S3 + 140, (ushort)c.V0);
        }
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 140);
        if (c.V0 == 0) goto L_UpdateLeaves;
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1904;
        c.A1 = c.S3;
        c.RA = 0x801ABCD4;
        AnimateEntity_chi(c, m);
        c.V0 = mem.ReadU16(c.S3 + 140);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S3 + 140, (ushort)c.V0);
        goto L_UpdateLeaves;
    // The dying sub-steps work as follows. Sub-step 0 clears the sway timer at +142 and falls into
    // sub-step 1 in the same frame. Sub-step 1 steps +22 and the nodes' offset 14. Sub-step 2
    // shrinks, sub-step 3 explodes, and any other value only sways.
    L_Dying:
        c.V1 = mem.ReadU16(c.S3 + 46);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        }
        else
        {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3;
                    goto L_DyingShrink;
                }
                c.V0 = 3;
                if (c.V1 != c.V0) goto L_UpdateLeaves;
                goto L_Explode;
            }
            if (c.V1 != 0) goto L_UpdateLeaves;
            c.V0 = mem.ReadU16(c.S3 + 46);
            mem.WriteU16(c.S3 + 142, (ushort)0);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S3 + 46, (ushort)c.V0);
        }
        // This acts only when the low three bits of the global counter are zero, which is once in
        // 8 values. Each time, +22 goes up by one, and so does offset 14 of every node reached
        // from +124 until a null link, not only the first two. The sub-step advances when +22
        // equals 528 exactly.
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 13928);
        c.V0 = c.V0 & 7;
        if (c.V0 != 0) goto L_UpdateLeaves;
        c.V0 = mem.ReadU16(c.S3 + 22);
        c.A1 = mem.ReadU32(c.S3 + 124);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S3 + 22, (ushort)c.V0);
        while (c.A1 != 0)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.A1 + 14);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.A1 + 14, (ushort)c.V0);
            c.A1 = mem.ReadU32(c.A1);
        }
        c.V1 = mem.ReadU16(c.S3 + 22);
        c.V0 = 528;
        if (c.V1 != c.V0) goto L_UpdateLeaves;
        goto L_NextSubStep;
    // This runs every frame, but the two halves are only touched on odd values of the counter at
    // +140.
    L_DyingShrink:
        c.V0 = mem.ReadU16(c.S3 + 140);            // lhu        $v0, 0x8c($s3)
        c.V0 = c.V0 + 1;                           // addiu      $v0, $v0, 0x1
        mem.WriteU16(c.S3 + 140, (ushort)c.V0);    // sh         $v0, 0x8c($s3)
        c.V0 = c.V0 & 1;                           // andi       $v0, $v0, 0x1
        // A3 is cleared before the odd-frame check, so on even values of +140 only the node at
        // +128 can be counted. The total of 3 that ends shrinking is reachable only on odd values,
        // when both halves are tested too.
        c.A3 = 0;
        if (c.V0 != 0)
        {
            c.A1 = mem.ReadU32(c.S3 + 124);        // lw         $a1, 0x7c($s3)
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 132); // lh         $v0, 0x84($s3)
            c.S1 = (uint)(short)mem.ReadU16(c.S3 + 2); // lh         $s1, 0x2($s3)
            c.V1 = c.V0;                           // move       $v1, $v0
            // Width +132 drops by one on each odd frame, and a stored value that goes negative is
            // reset to 0.
            if (c.V0 != 0)
            {
                c.V0 = c.V1 - 1;                   // addiu      $v0, $v1, -0x1
                mem.WriteU16(c.S3 + 132, (ushort)c.V0); // sh     $v0, 0x84($s3)
                c.V0 = c.V0 << 16;                 // sll        $v0, $v0, 16
                if ((int)c.V0 < 0)
                {
                    mem.WriteU16(c.S3 + 132, (ushort)0); // sh    $zero, 0x84($s3)
                }
            }
            c.S2 = 0xFFFFFFFF;                     // addiu      $s2, $zero, -0x1
            c.A0 = 8;                              // addiu      $a0, $zero, 0x8
            do
            {
                Interrupts.Poll(c, m);
                // The outer top x is (width + 56) / 2 from the centre, and adding the sign bit
                // makes the division round toward zero. For example, width 55 gives 111 / 2 = 55
                // and width 0 gives 28. The outer bottom x uses the width itself.
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 132); // lh         $v0, 0x84($s3)
                c.V0 = c.V0 + 56;                          // addiu      $v0, $v0, 0x38
                c.V1 = c.V0 >> 31;                         // sra        $v1, $v0, 31
                c.V0 = c.V0 + c.V1;                        // addu       $v0, $v0, $v1
                c.V0 = (uint)((int)c.V0 >> 1);             // sra        $v0, $v0, 1
                {
                    long mult = (long)(int)c.V0 * (long)(int)c.S2;
                    c.LO = (uint)mult;
                    c.HI = (uint)(mult >> 32);
                }
                c.V0 = c.LO;                               // mflo       $v0
                c.V0 = c.S1 + c.V0;                        // addu       $v0, $s1, $v0
                mem.WriteU16(c.A1 + 20, (ushort)c.V0);     // sh         $v0, 0x14($a1)
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 132); // lh         $v0, 0x84($s3)
                {
                    long mult = (long)(int)c.V0 * (long)(int)c.S2;
                    c.LO = (uint)mult;
                    c.HI = (uint)(mult >> 32);
                }
                // The top y of each half moves down by one. Once it passes the bottom y at offset
                // 34, the node gets 8 at offset 50 and counts toward A3.
                c.V1 = mem.ReadU16(c.A1 + 22);             // lhu        $v1, 0x16($a1)
                c.V1 = c.V1 + 1;                           // addiu      $v1, $v1, 0x1
                mem.WriteU16(c.A1 + 22, (ushort)c.V1);     // sh         $v1, 0x16($a1)
                c.V0 = mem.ReadU16(c.A1 + 10);             // lhu        $v0, 0xa($a1)
                c.V1 = c.V1 << 16;                         // sll        $v1, $v1, 16
                c.V0 = c.V0 + 1;                           // addiu      $v0, $v0, 0x1
                mem.WriteU16(c.A1 + 10, (ushort)c.V0);     // sh         $v0, 0xa($a1)
                c.V0 = c.LO;                               // mflo       $v0
                c.V0 = c.S1 + c.V0;                        // addu       $v0, $s1, $v0
                mem.WriteU16(c.A1 + 44, (ushort)c.V0);     // sh         $v0, 0x2c($a1)
                c.V0 = (uint)(short)mem.ReadU16(c.A1 + 34); // lh         $v0, 0x22($a1)
                c.V1 = (uint)((int)c.V1 >> 16);            // sra        $v1, $v1, 16
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;    // slt        $v0, $v0, $v1
                c.S2 = c.S2 + 2;                           // addiu      $s2, $s2, 0x2
                if (c.V0 != 0)
                {
                    mem.WriteU16(c.A1 + 50, (ushort)c.A0); // sh         $a0, 0x32($a1)
                    c.A3 = c.A3 + 1;                       // addiu      $a3, $a3, 0x1
                }
                c.A1 = mem.ReadU32(c.A1);
                c.V0 = (int)c.S2 < 2 ? 1u : 0u;
            } while (c.V0 != 0);
        }
        // The node at +128 moves down every frame and is tested the same way. Shrinking ends only
        // when both halves and this node have collapsed in the same pass.
        c.A1 = mem.ReadU32(c.S3 + 128);            // lw         $a1, 0x80($s3)
        c.V0 = mem.ReadU16(c.A1 + 22);             // lhu        $v0, 0x16($a1)
        c.V0 = c.V0 + 1;                           // addiu      $v0, $v0, 0x1
        c.V1 = c.V0;                               // move       $v1, $v0
        c.V0 = c.V0 << 16;                         // sll        $v0, $v0, 16
        mem.WriteU16(c.A1 + 22, (ushort)c.V1);     // sh         $v1, 0x16($a1)
        mem.WriteU16(c.A1 + 10, (ushort)c.V1);     // sh         $v1, 0xa($a1)
        c.V1 = (uint)(short)mem.ReadU16(c.A1 + 34); // lh         $v1, 0x22($a1)
        c.V0 = (uint)((int)c.V0 >> 16);            // sra        $v0, $v0, 16
        c.V1 = (int)c.V1 < (int)c.V0 ? 1u : 0u;    // slt        $v1, $v1, $v0
        c.V0 = 8;                                  // addiu      $v0, $zero, 0x8
        if (c.V1 != 0)
        {
            mem.WriteU16(c.A1 + 50, (ushort)c.V0); // sh         $v0, 0x32($a1)
            c.A3 = c.A3 + 1;                       // addiu      $a3, $a3, 0x1
        }
        c.V0 = 3;                                  // addiu      $v0, $zero, 0x3
    // The sub-step advances only when exactly the expected number of limits was hit this frame: 2
    // for the bloom sub-steps and 3 for the shrink.
    L_CheckCount:
        if (c.A3 != c.V0) goto L_UpdateLeaves;
    L_NextSubStep:
        c.V0 = mem.ReadU16(c.S3 + 46);             // lhu        $v0, 0x2e($s3)
        c.V0 = c.V0 + 1;                           // addiu      $v0, $v0, 0x1
        mem.WriteU16(c.S3 + 46, (ushort)c.V0);     // sh         $v0, 0x2e($s3)
        goto L_UpdateLeaves;
    // The new entity gets +48 = 2 and offset 6 lowered by 12, and sound 1621 plays. The weed is
    // kept from respawning before falling through into L_Destroy.
    L_Explode:
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801ABEEC;
        AllocEntity_chi(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            c.A0 = 2;
        }
        else
        {
            c.A0 = 2;
            c.A1 = c.S3;
            c.A2 = c.S0;
            c.RA = 0x801ABF04;
            CreateEntityFromEntity_chi(c, m);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V1 = 2;
            mem.WriteU16(c.S0 + 48, (ushort)c.V1);
            c.V0 = c.V0 - 12;
            mem.WriteU16(c.S0 + 6, (ushort)c.V0);
        }
        c.A0 = 1621;
        c.RA = 0x801ABF20;
        PlaySfxPositional_chi(c, m);
        c.A0 = c.S3;
        c.RA = 0x801ABF28;
        PreventEntityFromRespawning_chi(c, m);
    // Both destroy paths return without the sway update.
    L_Destroy:
        c.A0 = c.S3;                               // move       $a0, $s3
        c.RA = 0x801ABF30;
        DestroyEntity_chi(c, m);
        goto L_Return;
    // Swaying runs only while the signed timer at +142 is nonzero. The angle at +30 is used before
    // 384 is added to it. rcos and rsin return 4096 for 1.0, so 3 * value >> 12 gives an amplitude
    // of 3; for example, angle 0 gives a cos part of 3 and a sin part of 0.
    L_UpdateLeaves:
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 142); // lh         $v0, 0x8e($s3)
        c.S2 = 0xFFFFFFFF;                         // addiu      $s2, $zero, -0x1
        if (c.V0 == 0) goto L_Return;
        c.V0 = mem.ReadU16(c.S3 + 30);             // lhu        $v0, 0x1e($s3)
        c.S0 = c.V0 << 16;                         // sll        $s0, $v0, 16
        c.S0 = (uint)((int)c.S0 >> 16);            // sra        $s0, $s0, 16
        c.A0 = c.S0;                               // move       $a0, $s0
        c.V0 = c.V0 + 384;                         // addiu      $v0, $v0, 0x180
        mem.WriteU16(c.S3 + 30, (ushort)c.V0);     // sh         $v0, 0x1e($s3)
        c.RA = 0x801ABF68;
        SoTN_main.rcos(c, m);
        c.V1 = c.V0 << 1;                          // sll        $v1, $v0, 1
        c.V1 = c.V1 + c.V0;                        // addu       $v1, $v1, $v0
        c.S1 = (uint)((int)c.V1 >> 12);            // sra        $s1, $v1, 12
        c.A0 = c.S0;                               // move       $a0, $s0
        c.RA = 0x801ABF7C;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 1;                          // sll        $v1, $v0, 1
        c.V1 = c.V1 + c.V0;                        // addu       $v1, $v1, $v0
        c.A0 = (uint)((int)c.V1 >> 12);            // sra        $a0, $v1, 12
        c.V0 = 0u - c.A0;                          // subu       $v0, $zero, $a0
        c.A3 = c.V0 - 34;                          // addiu      $a3, $v0, -0x22
        // The top outer corners of the two halves sit 56 plus the cos part out from x and 34 minus
        // or plus the sin part above y, so they swing in opposite directions. At angle 0 both are
        // 59 out and 34 up.
        c.T0 = c.S1 + 56;                          // addiu      $t0, $s1, 0x38
        c.A2 = 0u - c.T0;
        c.A1 = mem.ReadU32(c.S3 + 124);            // lw         $a1, 0x7c($s3)
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S3 + 2);
            c.S2 = c.S2 + 2;                           // addiu      $s2, $s2, 0x2
            c.V0 = c.V0 + c.A2;
            mem.WriteU16(c.A1 + 20, (ushort)c.V0);     // sh         $v0, 0x14($a1)
            c.V0 = c.T0 << 1;                          // sll        $v0, $t0, 1
            c.A2 = c.A2 + c.V0;
            c.V1 = mem.ReadU16(c.S3 + 6);              // lhu        $v1, 0x6($s3)
            c.V0 = c.A0 << 1;                          // sll        $v0, $a0, 1
            c.V1 = c.V1 + c.A3;                        // addu       $v1, $v1, $a3
            c.A3 = c.A3 + c.V0;                        // addu       $a3, $a3, $v0
            c.V0 = (int)c.S2 < 2 ? 1u : 0u;            // slti       $v0, $s2, 0x2
            mem.WriteU16(c.A1 + 22, (ushort)c.V1);     // sh         $v1, 0x16($a1)
            c.A1 = mem.ReadU32(c.A1);                  // lw         $a1, 0x0($a1)
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = c.S1 >> 31;
        }
        // The cos part is halved toward zero, so 3 becomes 1. It shifts the ±12 x span of the node
        // at +128 and the head's x at S3 + 190.
        c.V0 = c.S1 >> 31;
        c.V0 = c.S1 + c.V0;                        // addu       $v0, $s1, $v0
        c.S1 = (uint)((int)c.V0 >> 1);             // sra        $s1, $v0, 1
        c.V0 = mem.ReadU16(c.S3 + 142);            // lhu        $v0, 0x8e($s3)
        c.A1 = mem.ReadU32(c.S3 + 128);            // lw         $a1, 0x80($s3)
        c.V0 = c.V0 - 1;                           // addiu      $v0, $v0, -0x1
        mem.WriteU16(c.S3 + 142, (ushort)c.V0);    // sh         $v0, 0x8e($s3)
        c.V0 = c.V0 << 16;                         // sll        $v0, $v0, 16
        c.V1 = c.S1 - 12;                          // addiu      $v1, $s1, -0xc
        // On the frame the timer reaches zero, the node and the head are recentred on x instead of
        // being left offset.
        if (c.V0 == 0)
        {
            c.V0 = mem.ReadU16(c.S3 + 2);          // lhu        $v0, 0x2($s3)
            c.V1 = mem.ReadU16(c.S3 + 2);          // lhu        $v1, 0x2($s3)
            c.V0 = c.V0 - 12;                      // addiu      $v0, $v0, -0xc
            mem.WriteU16(c.S3 + 190, (ushort)c.V1); // sh        $v1, 0xbe($s3)
            mem.WriteU16(c.A1 + 8, (ushort)c.V0);  // sh         $v0, 0x8($a1)
            c.V0 = mem.ReadU16(c.S3 + 2);          // lhu        $v0, 0x2($s3)
            c.V0 = c.V0 + 12;                      // addiu      $v0, $v0, 0xc
            mem.WriteU16(c.A1 + 20, (ushort)c.V0); // sh         $v0, 0x14($a1)
            goto L_Return;
        }
        c.V0 = mem.ReadU16(c.S3 + 2);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.A1 + 8, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S3 + 2);
        c.V1 = c.S1 + 12;
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.A1 + 20, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S3 + 2);
        c.V0 = c.V0 + c.S1;
        mem.WriteU16(c.S3 + 190, (ushort)c.V0);
    L_Return:
        c.RA = mem.ReadU32(c.SP + 40);
        c.S3 = mem.ReadU32(c.SP + 36);
        c.S2 = mem.ReadU32(c.SP + 32);
        c.S1 = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP += 48;
    }
}
