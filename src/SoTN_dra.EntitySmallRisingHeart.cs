using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static unsafe partial class SoTN_dra
{
    /// <summary>
    /// The step at 0x2C selects the action: 0 sets up the heart, 1 moves it each frame, and any
    /// other value does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySmallRisingHeart(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 24;
        // Prologue
        mem.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A0;                             // move $s0, $a0
        mem.WriteU32((c.SP + 20), c.RA);
        c.V1 = mem.ReadU16((c.S0 + 44));         // lhu $v1, 0x2c($s0)
        c.V0 = 1;                                // li $v0, 0x1
        if (c.V1 == 0)
        {
            // Init
            c.V0 = mem.ReadU16((c.S0 + 6));           // lhu $v0, 0x6($s0)
            // Offset 6 is the high halfword of the 32-bit position at 4, so this shifts that
            // position by 16 whole units.
            c.V0 = c.V0 - 16;                         // addiu $v0, -0x10
            mem.WriteU16((c.S0 + 6), (ushort)c.V0);    // sh $v0, 0x6($s0)
            c.V0 = mem.ReadU16((c.S0 + 44));          // lhu $v0, 0x2c($s0)
            c.V1 = 2147942400;
            c.V1 = mem.ReadU16((c.V1 + 13308));       // lhu $v1, 13308($v1)
            mem.WriteU16((c.S0 + 124), (ushort)0);     // sh $zero, 0x7c($s0)
            c.V0 = c.V0 + 1;
            mem.WriteU16((c.S0 + 44), (ushort)c.V0);   // sh $v0, 0x2c($s0)
            // 0xFFFF8000 is -0.5 in 16.16 fixed point and is added to the word at 4 every frame.
            c.V0 = 4294934528;
            mem.WriteU32((c.S0 + 12), c.V0);           // sw $v0, 0xc($s0)
            c.V0 = 64;
            mem.WriteU16((c.S0 + 126), (ushort)c.V0);  // sh $v0, 0x7e($s0)
            c.V0 = 14;
            mem.WriteU16((c.S0 + 86), (ushort)c.V0);   // sh $v0, 0x56($s0)
            c.V0 = 3;
            mem.WriteU16((c.S0 + 84), (ushort)c.V0);   // sh $v0, 0x54($s0)
            c.V0 = 128;                                // 0x80
            mem.WriteU16((c.S0 + 128), (ushort)c.V0);  // sh $v0, 0x80($s0)
            c.V0 = 134217728;
            // Halfword 0x24 gets the global halfword at 0x800733FC minus 2; func_80119F70 uses the
            // same global plus 4.
            c.V1 = c.V1 - 2;
            mem.WriteU32((c.S0 + 52), c.V0);           // sw $v0, 0x34($s0)
            mem.WriteU16((c.S0 + 36), (ushort)c.V1);   // sh $v1, 0x24($s0)
        }
        else if (c.V1 == c.V0)
        {
            // Active: sine wobble, lifetime countdown
            c.V0 = unchecked((uint)(short)mem.ReadU16((c.S0 + 128)));   // lh $v0, 0x80($s0)
            // This is a signed compare on the lifetime before its decrement, so byte 0x19 is set
            // to 128 during the last 31 frames.
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);   // slti $v0, $v0, 0x20
            if (c.V0 != 0)
            {
                c.V0 = 128;                               // 0x80
                mem.WriteU8((c.S0 + 25), (byte)c.V0);      // sb $v0, 0x19($s0)
            }
            c.V0 = mem.ReadU32((c.S0 + 4));           // lw $v0, 0x4($s0)
            c.V1 = mem.ReadU32((c.S0 + 12));          // lw $v1, 0xc($s0)
            // rcos receives the phase before it advances, so the first frame uses phase 0.
            c.A0 = unchecked((uint)(short)mem.ReadU16((c.S0 + 124)));   // lh $a0, 0x7c($s0)
            c.V0 = c.V0 + c.V1;
            mem.WriteU32((c.S0 + 4), c.V0);            // sw $v0, 0x4($s0)
            c.RA = 2148638208;
            SoTN_main.rcos(c, m);                      // jal rcos
            c.V1 = mem.ReadU16((c.S0 + 124));          // lhu $v1, 0x7c($s0)
            c.A0 = mem.ReadU16((c.S0 + 126));          // lhu $a0, 0x7e($s0)
            c.V1 = c.V1 + c.A0;
            mem.WriteU16((c.S0 + 124), (ushort)c.V1);  // sh $v1, 0x7c($s0)
            c.V1 = 2147745792;
            c.V1 = mem.ReadU32((c.V1 - 14140));       // lw $v1, -0x373c($v1)
            c.V1 = c.V1 & 3;
            // The cosine times 8 is held in A0 because V0 is reused by the step decrement, and it
            // is then added to the 32-bit word at 0.
            c.A0 = c.V0 << 3;                         // sll $a0, $v0, 3
            // The phase step drops by 1 on every fourth value of the counter at 0x8003C8C4. Over
            // the 128-frame life that is exactly 32 decrements, so the step goes from 64 to 32.
            if (c.V1 == 0)
            {
                c.V0 = mem.ReadU16((c.S0 + 126));         // lhu $v0, 0x7e($s0)
                c.V0 = c.V0 - 1;
                mem.WriteU16((c.S0 + 126), (ushort)c.V0);  // sh $v0, 0x7e($s0)
            }
            c.V0 = mem.ReadU32((c.S0));               // lw $v0, 0x0($s0)
            c.V1 = mem.ReadU16((c.S0 + 128));          // lhu $v1, 0x80($s0)
            c.V0 = c.A0 + c.V0;
            c.V1 = c.V1 - 1;                          // addiu $v1, -0x1
            mem.WriteU16((c.S0 + 128), (ushort)c.V1);  // sh $v1, 0x80($s0)
            // Shifting left by 16 tests only the low halfword, so the heart is destroyed when the
            // lifetime goes from 1 to 0.
            c.V1 = c.V1 << 16;                        // sll $v1, $v1, 16
            mem.WriteU32((c.S0), c.V0);                // sw $v0, 0x0($s0)
            if (c.V1 == 0)
            {
                c.A0 = c.S0;                              // move $a0, $s0
                c.RA = 2148638308;
                DestroyEntity_dra(c, m);                  // jal DestroyEntity_dra
            }
        }
        // Epilogue
        c.RA = mem.ReadU32((c.SP + 20));
        c.S0 = mem.ReadU32((c.SP + 16));
        c.SP += 24;
    }


    /// <summary>
    /// Fills one quad primitive for frame index byte 6: a square centred on (A1, A2) plus eight
    /// bytes from an 8-byte-per-frame table at 0x800AD094. Returns 0 when drawn, or -1 without
    /// writing once the index is 6.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80119E78_dra(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.T0 = c.A0;                              // move $t0, $a0
        c.A3 = 2148204544;
        c.A3 = c.A3 - 12140;
        c.A0 = mem.ReadU8((c.T0 + 6));            // lbu $a0, 0x6($t0)
        c.V0 = c.A0 << 3;                         // $v0 = index * 8
        c.A3 = c.V0 + c.A3;                       // $a3 = base + (index << 3)
        // The half size is 6 for frames 0..2 and 4 from frame 3 on, giving 12- and 8-unit squares.
        c.V0 = (uint)(c.A0 < 3 ? 1 : 0);          // sltiu $v0, $a0, 0x3
        c.T1 = 6;                                 // $t1 = 6
        if (c.V0 == 0)
            c.T1 = 4;                             // $t1 = 4
        c.V0 = 6;                                 // li $v0, 0x6
        if (c.A0 == c.V0)
        {
            c.A0 = c.A1 - c.T1;
            c.V0 = 4294967295;                    // li $v0, -0x1
            return;
        }
        c.A0 = c.A1 - c.T1;                       // $a0 = half_w - $t1
        c.V0 = c.A2 - c.T1;
        c.V1 = c.A1 + c.T1;
        mem.WriteU16((c.T0 + 10), (ushort)c.V0);   // sh $v0, 0xa($t0)
        mem.WriteU16((c.T0 + 22), (ushort)c.V0);   // sh $v0, 0x16($t0)
        c.V0 = c.A2 + c.T1;
        mem.WriteU16((c.T0 + 8), (ushort)c.A0);    // sh $a0, 0x8($t0)
        mem.WriteU16((c.T0 + 20), (ushort)c.V1);   // sh $v1, 0x14($t0)
        mem.WriteU16((c.T0 + 32), (ushort)c.A0);   // sh $a0, 0x20($t0)
        mem.WriteU16((c.T0 + 34), (ushort)c.V0);   // sh $v0, 0x22($t0)
        mem.WriteU16((c.T0 + 44), (ushort)c.V1);   // sh $v1, 0x2c($t0)
        mem.WriteU16((c.T0 + 46), (ushort)c.V0);   // sh $v0, 0x2e($t0)
        c.V0 = mem.ReadU8((c.A3));                // lbu $v0, 0x0($a3)
        c.A3 = c.A3 + 1;
        mem.WriteU8((c.T0 + 12), (byte)c.V0);      // sb $v0, 0xc($t0)
        c.V0 = mem.ReadU8((c.A3));                // lbu $v0, 0x1($a3)
        c.A3 = c.A3 + 1;
        mem.WriteU8((c.T0 + 13), (byte)c.V0);      // sb $v0, 0xd($t0)
        c.V0 = mem.ReadU8((c.A3));                // lbu $v0, 0x2($a3)
        c.A3 = c.A3 + 1;
        mem.WriteU8((c.T0 + 24), (byte)c.V0);      // sb $v0, 0x18($t0)
        c.V0 = mem.ReadU8((c.A3));                // lbu $v0, 0x3($a3)
        c.A3 = c.A3 + 1;
        mem.WriteU8((c.T0 + 25), (byte)c.V0);      // sb $v0, 0x19($t0)
        c.V0 = mem.ReadU8((c.A3));                // lbu $v0, 0x4($a3)
        c.A3 = c.A3 + 1;
        mem.WriteU8((c.T0 + 36), (byte)c.V0);      // sb $v0, 0x24($t0)
        c.V0 = mem.ReadU8((c.A3));                // lbu $v0, 0x5($a3)
        c.A3 = c.A3 + 1;
        mem.WriteU8((c.T0 + 37), (byte)c.V0);      // sb $v0, 0x25($t0)
        c.V0 = mem.ReadU8((c.A3));                // lbu $v0, 0x6($a3)
        mem.WriteU8((c.T0 + 48), (byte)c.V0);      // sb $v0, 0x30($t0)
        c.V0 = mem.ReadU8((c.T0 + 18));           // lbu $v0, 0x12($t0)
        // A3 was not advanced after the seventh byte, so +1 reaches the eighth.
        c.V1 = mem.ReadU8((c.A3 + 1));            // lbu $v1, 0x7($a3)
        c.V0 = c.V0 + 1;
        mem.WriteU8((c.T0 + 18), (byte)c.V0);      // sb $v0, 0x12($t0)
        c.V0 = c.V0 & 1;
        mem.WriteU8((c.T0 + 49), (byte)c.V1);      // sb $v1, 0x31($t0)
        // Byte 18 increases on every call, and the index advances only when it turns even, so each
        // frame lasts two calls. Starting from 0, the 13th call returns -1.
        if (c.V0 == 0)
        {
            c.V0 = mem.ReadU8((c.T0 + 6));            // lbu $v0, 0x6($t0)
            c.V0 = c.V0 + 1;
            mem.WriteU8((c.T0 + 6), (byte)c.V0);       // sb $v0, 0x6($t0)
        }
        c.V0 = 0;                                 // move $v0, $zero
    }


    /// <summary>
    /// Places 16 sprites at random spots around a centre built from four globals. Each frame it
    /// runs each sprite's delay and then its animation until that ends.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80119F70(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 48;
        // Prologue
        mem.WriteU32((c.SP + 28), c.S3);
        c.S3 = c.A0;                             // move $s3, $a0
        mem.WriteU32((c.SP + 44), c.RA);
        mem.WriteU32((c.SP + 40), c.S6);
        mem.WriteU32((c.SP + 36), c.S5);
        mem.WriteU32((c.SP + 32), c.S4);
        mem.WriteU32((c.SP + 24), c.S2);
        mem.WriteU32((c.SP + 20), c.S1);
        mem.WriteU32((c.SP + 16), c.S0);
        bool destroy = false;
        c.V1 = mem.ReadU16((c.S3 + 44));         // lhu $v1, 0x2c($s3)
        c.V0 = 1;                                // li $v0, 0x1
        if (c.V1 == 0)
        {
            // Init: allocate primitives
            c.A0 = 4;
            c.A1 = 16;                               // li $a1, 0x10
            c.RA = 2148638660;
            AllocPrimitives(c, m);                   // jal AllocPrimitives
            c.V1 = 4294967295;                       // li $v1, -1
            mem.WriteU32((c.S3 + 100), c.V0);        // sw $v0, 0x64($s3)
            // A result of -1 destroys the entity and skips setup; the -1 has already been stored
            // at 0x64.
            if (c.V0 == c.V1)
            {
                destroy = true;
            }
            else
            {
                c.S6 = 715784192;
                c.S6 = c.S6 | 43691;                    // S6 = 0x2AAAAAAB
                c.V0 = 8781824;                          // lui $v0, 0x86
                c.S2 = 0;
                mem.WriteU32((c.S3 + 52), c.V0);         // sw $v0, 0x34($s3)
                c.V1 = 2147942400;
                c.V1 = mem.ReadU16((c.V1 + 13274));     // lhu $v1, 13274($v1)
                c.V0 = 2147942400;
                c.V0 = mem.ReadU16((c.V0 + 13288));     // lhu $v0, 13288($v0)
                c.A0 = 2147942400;
                c.A0 = mem.ReadU16((c.A0 + 13290));     // lhu $a0, 13290($a0)
                c.V1 = c.V1 + c.V0;
                // S5 = halfwords 0x800733DA + 0x800733E8 and S4 = 0x800733DE + 0x800733EA; these
                // are the centre for the random x and y.
                c.S5 = c.V1;
                c.V0 = 2147942400;
                c.V0 = mem.ReadU16((c.V0 + 13278));     // lhu $v0, 13278($v0)
                c.V1 = mem.ReadU32((c.S3 + 100));        // lw $v1, 0x64($s3)
                c.V0 = c.V0 + c.A0;
                c.S4 = c.V0;
                // Primitive address = index * 52 + 0x80086FEC, with the shifts and adds building
                // 13 * index and then * 4. Index 2 gives 0x80087054.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;                      // lui $v1, 0x8008
                c.V1 = c.V1 + 28652;                    // + 0x6fec
                c.S1 = c.V0 + c.V1;
                // Loop: set up 16 primitives at random offsets
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.RA = 2148638784;
                    SoTN_main.rand(c, m);                // jal rand
                    c.S0 = c.V0;
                    // Multiplying by 0x2AAAAAAB and keeping HI divides by 6. The shift by 2 below
                    // turns this into a divide by 24, and subtracting the sign bit rounds toward
                    // zero.
                    long multResult = (long)unchecked((int)c.S0) * (long)unchecked((int)c.S6);
                    c.LO = (uint)multResult;
                    c.HI = (uint)(multResult >> 32);
                    c.V0 = unchecked((uint)((int)c.S0 >> 31));  // sra by 31
                    c.V1 = c.HI;
                    c.V1 = unchecked((uint)((int)c.V1 >> 2));   // sra by 2
                    c.V1 = c.V1 - c.V0;                        // subu
                    // Subtracting the quotient times 24 leaves rand % 24, so x lands in S5-12 ..
                    // S5+11. For example, rand 100 gives 100 - 96 = 4, so x = S5 - 8.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.S0 = c.S0 - c.V0;
                    c.S0 = c.S5 + c.S0;
                    c.S0 = c.S0 - 12;                     // addiu $s0, -0xc
                    c.RA = 2148638836;
                    SoTN_main.rand(c, m);                // jal rand
                    long multResult2 = (long)unchecked((int)c.V0) * (long)unchecked((int)c.S6);
                    c.LO = (uint)multResult2;
                    c.HI = (uint)(multResult2 >> 32);
                    c.V1 = unchecked((uint)((int)c.V0 >> 31));
                    c.At = 2148794368;
                    c.At = c.At + c.S2;
                    mem.WriteU16((c.At - 32692), (ushort)c.S0);   // sh $s0, -0x7fb4($at)
                    c.A0 = c.HI;
                    // Shifting by 3 makes this a divide by 48, and multiplying back by 48 leaves
                    // rand % 48. So y lands in S4-24 .. S4+23.
                    c.A0 = unchecked((uint)((int)c.A0 >> 3));
                    c.A0 = c.A0 - c.V1;
                    c.V1 = c.A0 << 1;
                    c.V1 = c.V1 + c.A0;
                    c.V1 = c.V1 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.S4 + c.V0;
                    c.V0 = c.V0 - 24;
                    c.At = 2148794368;
                    c.At = c.At + c.S2;
                    mem.WriteU16((c.At - 32690), (ushort)c.V0);   // sh $v0, -0x7fb2($at)
                    c.V0 = 434;                               // 0x1B2
                    mem.WriteU16((c.S1 + 14), (ushort)c.V0);
                    c.V0 = 26;                                // 0x1A
                    mem.WriteU16((c.S1 + 26), (ushort)c.V0);
                    // Byte 6 is the frame index and byte 18 the call counter used by
                    // func_80119E78_dra. Both start at 0.
                    mem.WriteU8((c.S1 + 6), (byte)0);
                    mem.WriteU8((c.S1 + 18), (byte)0);
                    mem.WriteU8((c.S1 + 5), (byte)0);
                    c.RA = 2148638936;
                    SoTN_main.rand(c, m);
                    // The delay is 1..8 frames and never 0, so the countdown above cannot wrap
                    // from 0 to 255.
                    c.V0 = c.V0 & 7;
                    c.V0 = c.V0 + 1;
                    mem.WriteU8((c.S1 + 17), (byte)c.V0);
                    mem.WriteU8((c.S1 + 29), (byte)0);
                    c.V1 = 2147942400;
                    c.V1 = mem.ReadU16((c.V1 + 13308));     // lhu $v1, 13308($v1)
                    c.V0 = 283;                               // 0x11B
                    mem.WriteU16((c.S1 + 50), (ushort)c.V0);
                    c.V1 = c.V1 + 4;
                    mem.WriteU16((c.S1 + 38), (ushort)c.V1);
                    c.RA = 2148638980;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 1;
                    c.S2 = c.S2 + 4;
                    if (c.V0 != 0)
                    {
                        c.V0 = 379;                               // 0x17B
                        mem.WriteU16((c.S1 + 50), (ushort)c.V0);
                    }
                    // Primitives are chained through the word at offset 0, so the loop follows
                    // that link instead of stepping by 52.
                    c.S1 = mem.ReadU32((c.S1));                // lw $s1, 0x0($s1)
                    // S2 steps by 4 up to 64, so exactly 16 primitives are set up, the count
                    // passed to AllocPrimitives. The chain must hold at least 16.
                    c.V0 = (uint)((int)c.S2 < 64 ? 1 : 0);
                } while (c.V0 != 0);
                c.V0 = mem.ReadU16((c.S3 + 44));         // lhu $v0, 0x2c($s3)
                c.V0 = c.V0 + 1;
                mem.WriteU16((c.S3 + 44), (ushort)c.V0);  // sh $v0, 0x2c($s3)
            }
        }
        else if (c.V1 == c.V0)
        {
            // In step 1 the entity lives only while bit 16 of the global word at 0x80072F2C is
            // set. Steps above 1 skip this check and keep updating.
            c.V1 = 65536;                            // lui $v1, 0x1
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32((c.V0 + 12076));     // lw $v0, 0x2f2c($v0)
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0)
                destroy = true;
        }
        else
        {
            c.V1 = 65536;                            // lui $v1, 0x1
        }
        // A successful init falls through to here, so the sprites get their first update in the
        // same call that set them up.
        if (destroy)
        {
            c.A0 = c.S3;
            c.RA = 2148639068;
            DestroyEntity_dra(c, m);                 // jal DestroyEntity_dra
        }
        else
        {
            // Active path: update primitives
            c.S0 = 2148794368;
            // S0 walks the y halves of the 16 (x, y) pairs at 0x8013804C while S2 indexes the same
            // entry from the base, so both must advance by 4 together. The loop ends 64 bytes past
            // the first y.
            c.S0 = c.S0 - 32690;
            c.V0 = mem.ReadU32((c.S3 + 100));        // lw $v0, 0x64($s3)
            c.S2 = 0;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 28652;
            c.S1 = c.V1 + c.V0;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8((c.S1 + 5));           // lbu $v1, 0x5($s1)
                c.V0 = 1;
                // State byte 5 works as follows. State 0 counts down the delay in byte 17 and
                // moves to 1 when it reaches 0. State 1 animates. States 2 and above are left
                // alone.
                if (c.V1 == 0)
                {
                    c.V0 = mem.ReadU8((c.S1 + 17));      // lbu $v0, 0x11($s1)
                    c.V0 = c.V0 - 1;
                    mem.WriteU8((c.S1 + 17), (byte)c.V0);
                    c.V0 = c.V0 & 255;
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU8((c.S1 + 5));
                        c.V0 = c.V0 + 1;
                        mem.WriteU8((c.S1 + 5), (byte)c.V0);
                    }
                }
                else if (c.V1 == c.V0)
                {
                    c.At = 2148794368;
                    c.At = c.At + c.S2;
                    c.A1 = unchecked((uint)(short)mem.ReadU16((c.At - 32692)));
                    c.A2 = unchecked((uint)(short)mem.ReadU16((c.S0)));
                    c.A0 = c.S1;
                    c.RA = 2148639228;
                    // x and y are passed as signed halfwords, and y then drops by 1 after every
                    // call.
                    func_80119E78_dra(c, m);             // jal func_80119E78_dra
                    c.V1 = mem.ReadU16((c.S0));
                    c.V1 = c.V1 - 1;
                    c.At = 2148794368;
                    c.At = c.At + c.S2;
                    mem.WriteU16((c.At - 32690), (ushort)c.V1);
                    // A negative return means the frame index reached 6 and the quad was not
                    // written. The sprite then moves to state 2 and bit 3 of halfword 0x32 is set;
                    // otherwise that bit is cleared.
                    if ((int)c.V0 < 0)
                    {
                        c.V1 = mem.ReadU8((c.S1 + 5));
                        c.V0 = mem.ReadU16((c.S1 + 50));
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 | 8;
                        mem.WriteU16((c.S1 + 50), (ushort)c.V0);
                        mem.WriteU8((c.S1 + 5), (byte)c.V1);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16((c.S1 + 50));
                        c.V0 = c.V0 & 65527;
                        mem.WriteU16((c.S1 + 50), (ushort)c.V0);
                    }
                }
                c.S1 = mem.ReadU32((c.S1));              // lw $s1, 0x0($s1)
                c.S0 = c.S0 + 4;
                c.V0 = 2148794368;
                c.V0 = c.V0 - 32626;
                c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                c.S2 = c.S2 + 4;
            } while (c.V0 != 0);
        }
        // Epilogue
        c.RA = mem.ReadU32((c.SP + 44));
        c.S6 = mem.ReadU32((c.SP + 40));
        c.S5 = mem.ReadU32((c.SP + 36));
        c.S4 = mem.ReadU32((c.SP + 32));
        c.S3 = mem.ReadU32((c.SP + 28));
        c.S2 = mem.ReadU32((c.SP + 24));
        c.S1 = mem.ReadU32((c.SP + 20));
        c.S0 = mem.ReadU32((c.SP + 16));
        c.SP += 48;
    }


    /// <summary>
    /// Fills a stack buffer through func_800FE3C4 from the signed halfword at 0xB0, copies chosen
    /// fields onto the entity, then calls func_80118894.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8011A290(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 48;
        // Prologue
        mem.WriteU32((c.SP + 40), c.S0);
        c.S0 = c.A0;                             // move $s0, $a0
        c.A0 = c.SP + 16;                        // addiu $a0, $sp, 0x10
        mem.WriteU32((c.SP + 44), c.RA);
        c.A1 = unchecked((uint)(short)mem.ReadU16((c.S0 + 176)));   // lh $a1, 0xb0($s0)
        c.A2 = 0;
        c.RA = 2148639408;
        func_800FE3C4(c, m);
        c.V0 = mem.ReadU16((c.SP + 16));         // lhu $v0, 0x10($sp)
        mem.WriteU16((c.S0 + 64), (ushort)c.V0);  // sh $v0, 0x40($s0)
        c.V0 = mem.ReadU16((c.SP + 20));         // lhu $v0, 0x14($sp)
        mem.WriteU16((c.S0 + 66), (ushort)c.V0);  // sh $v0, 0x42($s0)
        c.V0 = mem.ReadU16((c.SP + 28));         // lhu $v0, 0x1c($sp)
        mem.WriteU16((c.S0 + 60), (ushort)c.V0);  // sh $v0, 0x3c($s0)
        c.V0 = mem.ReadU8((c.SP + 23));          // lbu $v0, 0x17($sp)
        mem.WriteU8((c.S0 + 73), (byte)c.V0);     // sb $v0, 0x49($s0)
        c.V0 = mem.ReadU16((c.SP + 24));         // lhu $v0, 0x18($sp)
        mem.WriteU16((c.S0 + 88), (ushort)c.V0);  // sh $v0, 0x58($s0)
        c.V0 = mem.ReadU16((c.SP + 30));         // lhu $v0, 0x1e($sp)
        mem.WriteU16((c.S0 + 106), (ushort)c.V0); // sh $v0, 0x6a($s0)
        c.V0 = mem.ReadU16((c.SP + 34));         // lhu $v0, 0x22($sp)
        mem.WriteU16((c.S0 + 50), (ushort)c.V0);  // sh $v0, 0x32($s0)
        c.V0 = mem.ReadU8((c.SP + 32));          // lbu $v0, 0x20($sp)
        c.A0 = c.S0;                             // move $a0, $s0
        // The buffer byte at 0x10 is widened into halfword 0xB2, so that halfword's upper byte is
        // 0.
        mem.WriteU16((c.A0 + 178), (ushort)c.V0); // sh $v0, 0xb2($s0)
        c.RA = 2148639508;
        func_80118894(c, m);                     // jal func_80118894
        c.RA = mem.ReadU32((c.SP + 44));
        c.S0 = mem.ReadU32((c.SP + 40));
        c.SP += 48;
    }


    /// <summary>
    /// The caller's A1 goes unchanged to GetSpellDef. The layout differs from func_8011A290's
    /// buffer: 0x40 comes from offset 0x18 here but 0x00 there.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8011A328(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 56;
        // Prologue
        mem.WriteU32((c.SP + 48), c.S0);
        c.S0 = c.A0;                             // move $s0, $a0
        mem.WriteU32((c.SP + 52), c.RA);
        c.A0 = c.SP + 16;                        // addiu $a0, $sp, 0x10
        c.RA = 2148639552;
        GetSpellDef(c, m);                       // jal GetSpellDef
        c.V0 = mem.ReadU16((c.SP + 40));         // lhu $v0, 0x28($sp)
        mem.WriteU16((c.S0 + 64), (ushort)c.V0);  // sh $v0, 0x40($s0)
        c.V0 = mem.ReadU16((c.SP + 38));         // lhu $v0, 0x26($sp)
        mem.WriteU16((c.S0 + 66), (ushort)c.V0);  // sh $v0, 0x42($s0)
        c.V0 = mem.ReadU16((c.SP + 32));         // lhu $v0, 0x20($sp)
        mem.WriteU16((c.S0 + 60), (ushort)c.V0);  // sh $v0, 0x3c($s0)
        c.V0 = mem.ReadU8((c.SP + 29));          // lbu $v0, 0x1d($sp)
        mem.WriteU8((c.S0 + 73), (byte)c.V0);     // sb $v0, 0x49($s0)
        c.V0 = mem.ReadU16((c.SP + 30));         // lhu $v0, 0x1e($sp)
        mem.WriteU16((c.S0 + 88), (ushort)c.V0);  // sh $v0, 0x58($s0)
        c.V0 = mem.ReadU16((c.SP + 34));         // lhu $v0, 0x22($sp)
        mem.WriteU16((c.S0 + 106), (ushort)c.V0); // sh $v0, 0x6a($s0)
        c.V0 = mem.ReadU16((c.SP + 36));         // lhu $v0, 0x24($sp)
        c.A0 = c.S0;                             // move $a0, $s0
        mem.WriteU16((c.A0 + 50), (ushort)c.V0);  // sh $v0, 0x32($s0)
        c.RA = 2148639640;
        func_80118894(c, m);                     // jal func_80118894
        c.RA = mem.ReadU32((c.SP + 52));
        c.S0 = mem.ReadU32((c.SP + 48));
        c.SP += 56;
    }


    /// <summary>
    /// Copies three words of the 12-byte entry at 0x80087C38, indexed by the word at 0x8006CBC4, to
    /// A3. Only a non-zero A2 also applies spell definition A1 to the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetServantStats(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 64;
        // Prologue
        mem.WriteU32((c.SP + 48), c.S0);
        c.S0 = c.A0;                             // move $s0, $a0
        c.V1 = 2147942400;
        c.V1 = mem.ReadU32((c.V1 - 13372));     // lw $v1, -0x343c($v1)
        // A1 is saved in T0 because A1 holds the third table word before GetSpellDef needs it.
        c.T0 = c.A1;                             // move $t0, $a1
        mem.WriteU32((c.SP + 52), c.S1);
        c.S1 = c.A3;                             // move $s1, $a3
        mem.WriteU32((c.SP + 56), c.RA);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;                       // id * 12
        c.At = 2148073472;
        c.At = c.At + c.V0;
        c.V1 = mem.ReadU32((c.At + 31800));     // lw $v1, 0x7c38($at) -> stats[0]
        c.At = 2148073472;
        c.At = c.At + c.V0;
        c.A0 = mem.ReadU32((c.At + 31804));     // lw $a0, 0x7c3c($at) -> stats[4]
        c.At = 2148073472;
        c.At = c.At + c.V0;
        c.A1 = mem.ReadU32((c.At + 31808));     // lw $a1, 0x7c40($at) -> stats[8]
        mem.WriteU32((c.S1), c.V1);
        mem.WriteU32((c.S1 + 4), c.A0);
        mem.WriteU32((c.S1 + 8), c.A1);
        c.A0 = c.SP + 16;
        if (c.A2 != 0)
        {
            c.A1 = c.T0;
            c.RA = 2148639772;
            GetSpellDef(c, m);
            c.V0 = mem.ReadU16((c.SP + 40));
            mem.WriteU16((c.S0 + 64), (ushort)c.V0);
            c.V0 = mem.ReadU16((c.SP + 38));
            mem.WriteU16((c.S0 + 66), (ushort)c.V0);
            c.V0 = mem.ReadU16((c.SP + 32));
            mem.WriteU16((c.S0 + 60), (ushort)c.V0);
            c.V0 = mem.ReadU8((c.SP + 29));
            mem.WriteU8((c.S0 + 73), (byte)c.V0);
            c.V0 = mem.ReadU16((c.SP + 30));
            mem.WriteU16((c.S0 + 88), (ushort)c.V0);
            c.V0 = mem.ReadU16((c.SP + 34));
            mem.WriteU16((c.S0 + 106), (ushort)c.V0);
            c.V0 = mem.ReadU16((c.SP + 36));
            c.A0 = 2893414400;
            mem.WriteU16((c.S0 + 50), (ushort)c.V0);
            c.V1 = mem.ReadU32((c.S1));
            c.A0 = c.A0 | 37253;                     // magic multiplier $a0 = 0xAC769185
            c.V1 = c.V1 << 2;                       // stats[0] * 4
            // The multiply-high, add, shift by 6 and sign subtraction together divide stats[0]*4
            // by 95, truncating toward zero. For example, stats[0] = 50 gives 200 / 95 = 2, plus 1
            // = 3.
            long multResultB = (long)unchecked((int)c.V1) * (long)unchecked((int)c.A0);
            c.LO = (uint)multResultB;
            c.HI = (uint)(multResultB >> 32);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.V1;
            c.V0 = unchecked((uint)((int)c.V0 >> 6));
            c.V1 = unchecked((uint)((int)c.V1 >> 31));
            c.V0 = c.V0 - c.V1;
            c.V1 = unchecked((uint)(short)mem.ReadU16((c.SP + 40)));
            c.V0 = c.V0 + 1;
            // Halfword 0x40 becomes the signed definition halfword at 0x28 times that factor, so
            // 20 * 3 = 60. Only the low 16 bits of the product are stored.
            long multResultC = (long)unchecked((int)c.V1) * (long)unchecked((int)c.V0);
            c.LO = (uint)multResultC;
            c.HI = (uint)(multResultC >> 32);
            c.A0 = c.S0;                             // move $a0, $s0
            c.V0 = c.LO;
            mem.WriteU16((c.A0 + 64), (ushort)c.V0);  // sh $v0, 0x40($s0)
            c.RA = 2148639920;
            func_80118894(c, m);                     // jal func_80118894
        }
        c.RA = mem.ReadU32((c.SP + 56));
        c.S1 = mem.ReadU32((c.SP + 52));
        c.S0 = mem.ReadU32((c.SP + 48));
        c.SP += 64;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityNull(CpuContext c, IMemory m)
    {
    }
}
