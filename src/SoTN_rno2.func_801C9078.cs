/*
 * Builds a projected 3D effect each frame and moves it along a scripted path. Everything goes
 * through a shared state record whose pointer is read from a fixed global slot. func_801C9078 sets
 * the geometry transform from the record's screen centre and rotation and projects two four-vertex
 * groups into a linked list of primitives. It then either writes 8 into the rest of that list, or
 * projects one more point, spawns six entities along the line to it and shades seven chained
 * primitives. RNO2_AnimateAzaghal walks a keyframe table and turns each step into a fraction on a
 * 4096 scale. RNO2_ApplyPositionLerp uses that fraction to move the record's halfwords at 156–160
 * between the start and delta that RNO2_InitPositionLerp saved, which func_801C9078 then feeds to
 * RotMatrix.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno2
{
    // Function: func_801C9078
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C9078(CpuContext c, IMemory m)
    {
        // All memory access goes through the concrete PSMemory, so the IMemory passed in must be
        // one or the cast throws.
        PSMemory a = (PSMemory)m;
        // The record pointer is read again from this same global slot after each call instead of
        // being kept in a register.
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        // The 176-byte frame holds several things: the callee-saved registers at 136–172, the
        // screen centre at 104 and 112, the two output pointers reused for later projections at
        // 120 and 128, and stack arguments at 16–36.
        c.SP = c.SP - 176u;
        a.WriteU32(c.SP + 172u, c.RA);
        a.WriteU32(c.SP + 168u, c.FP);
        a.WriteU32(c.SP + 164u, c.S7);
        a.WriteU32(c.SP + 160u, c.S6);
        a.WriteU32(c.SP + 156u, c.S5);
        a.WriteU32(c.SP + 152u, c.S4);
        a.WriteU32(c.SP + 148u, c.S3);
        a.WriteU32(c.SP + 144u, c.S2);
        a.WriteU32(c.SP + 140u, c.S1);
        a.WriteU32(c.SP + 136u, c.S0);
        // The record's signed halfwords at offsets 2 and 6 become the geometry offset and are kept
        // on the stack, because every later entity and vertex position is measured from them.
        c.T0 = (uint)(short)a.ReadU16(c.V0 + 2u);
        a.WriteU32(c.SP + 104u, c.T0);
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 6u);
        c.A0 = 0x100u;
        a.WriteU32(c.SP + 112u, c.V0);
        c.RA = 0x801C90C8u;
        SoTN_main.SetGeomScreen(c, m);
        c.A0 = a.ReadU32(c.SP + 104u);
        c.A1 = a.ReadU32(c.SP + 112u);
        c.RA = 0x801C90D8u;
        SoTN_main.SetGeomOffset(c, m);
        c.V1 = 2147942400u;
        c.V1 = a.ReadU32(c.V1 - 15432u);
        // Copies the halfwords at 156, 158 and 160 into a vector at SP+40 and turns it into the
        // rotation part of the matrix at SP+64; these are the values RNO2_ApplyPositionLerp
        // rewrites.
        c.V0 = a.ReadU16(c.V1 + 156u);
        c.A0 = c.SP + 40u;
        a.WriteU16(c.SP + 40u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.V1 + 158u);
        c.S0 = c.SP + 64u;
        a.WriteU16(c.SP + 42u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.V1 + 160u);
        c.A1 = c.S0;
        a.WriteU16(c.SP + 44u, (ushort)c.V0);
        c.RA = 0x801C910Cu;
        SoTN_main.RotMatrix(c, m);
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.V0 = a.ReadU16(c.V0 + 20u);
        // A non-zero halfword at the record's offset 20 adds a 2048 turn about Y; the same flag
        // later negates the stored horizontal offset.
        if (c.V0 == 0u)
        {
            // S6 holds 2 in both branches and is written to offset 50 of each primitive before
            // that primitive is projected.
            c.S6 = 2u;
        }
        else
        {
            c.S6 = 2u;
            c.A0 = 2048u;
            c.A1 = c.S0;
            c.RA = 0x801C9134u;
            SoTN_main.RotMatrixY(c, m);
        }
        // Applies translation (0, 0, 256), then loads rotation and translation as the current
        // transform that every projection call below uses.
        c.A0 = c.S0;
        c.A1 = c.SP + 48u;
        c.V0 = 0x100u;
        a.WriteU32(c.SP + 48u, 0u);
        a.WriteU32(c.SP + 52u, 0u);
        a.WriteU32(c.SP + 56u, c.V0);
        c.RA = 0x801C9150u;
        SoTN_main.TransMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 0x801C9158u;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 0x801C9160u;
        SoTN_main.SetTransMatrix(c, m);
        // The four vertex records are 8 bytes apart. Their addresses stay in S3, S0, S1 and S2 so
        // the same four can be passed again to func_801C88C4.
        c.S3 = 2149056512u;
        c.S3 = c.S3 + 8244u;
        c.A0 = c.S3;
        c.S0 = 2149056512u;
        c.S0 = c.S0 + 8252u;
        c.A1 = c.S0;
        c.S1 = 2149056512u;
        c.S1 = c.S1 + 8260u;
        c.A2 = c.S1;
        c.S2 = 2149056512u;
        c.S2 = c.S2 + 8268u;
        c.A3 = c.S2;
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        // S7 is a primitive list head read from the record's offset 124. Each node links to the
        // next through its first word and keeps its four screen coordinates at offsets 8, 20, 32
        // and 44.
        c.S7 = a.ReadU32(c.V0 + 124u);
        c.T0 = c.SP + 96u;
        c.V0 = c.S7 + 8u;
        a.WriteU16(c.S7 + 50u, (ushort)c.S6);
        // Slots 16–36 are the fifth to tenth arguments: the four coordinate destinations in the
        // primitive, then SP+96 and SP+100. Those two addresses are also saved at 120 and 128 for
        // the later projections.
        a.WriteU32(c.SP + 16u, c.V0);
        c.V0 = c.S7 + 20u;
        a.WriteU32(c.SP + 20u, c.V0);
        c.V0 = c.S7 + 32u;
        a.WriteU32(c.SP + 24u, c.V0);
        c.V0 = c.S7 + 44u;
        a.WriteU32(c.SP + 120u, c.T0);
        a.WriteU32(c.SP + 32u, c.T0);
        c.T0 = c.SP + 100u;
        a.WriteU32(c.SP + 28u, c.V0);
        a.WriteU32(c.SP + 128u, c.T0);
        a.WriteU32(c.SP + 36u, c.T0);
        c.RA = 0x801C91E0u;
        SoTN_main.RotTransPers4(c, m);
        c.A0 = c.S3;
        c.A1 = c.S0;
        c.A2 = c.S1;
        c.A3 = c.S2;
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        // func_801C88C4 gets the same four vertices, the primitive, the constant 3, the pointer
        // from the record's offset 148 and the fixed address 0x1F800000. Its return value replaces
        // FP and is passed into the second call.
        c.S5 = 3u;
        c.FP = a.ReadU32(c.V0 + 148u);
        c.T0 = 0x1F800000u;
        a.WriteU32(c.SP + 16u, c.S7);
        a.WriteU32(c.SP + 20u, c.S5);
        a.WriteU32(c.SP + 28u, c.T0);
        a.WriteU32(c.SP + 24u, c.FP);
        c.RA = 0x801C9218u;
        func_801C88C4(c, m);
        c.FP = c.V0;
        c.S3 = 2149056512u;
        c.S3 = c.S3 + 8276u;
        c.A0 = c.S3;
        c.S2 = 2149056512u;
        c.S2 = c.S2 + 8284u;
        c.A1 = c.S2;
        c.S1 = 2149056512u;
        c.S1 = c.S1 + 8292u;
        c.A2 = c.S1;
        c.S4 = 8u;
        c.S0 = 2149056512u;
        c.S0 = c.S0 + 8300u;
        // The first primitive's offset-50 halfword goes from 2 to 8 after use. The list then
        // advances to its successor for the second group, built from the vertices at 8276–8300.
        a.WriteU16(c.S7 + 50u, (ushort)c.S4);
        c.S7 = a.ReadU32(c.S7);
        c.A3 = c.S0;
        a.WriteU16(c.S7 + 50u, (ushort)c.S6);
        c.T0 = a.ReadU32(c.SP + 120u);
        c.V0 = c.S7 + 8u;
        a.WriteU32(c.SP + 16u, c.V0);
        c.V0 = c.S7 + 20u;
        a.WriteU32(c.SP + 20u, c.V0);
        c.V0 = c.S7 + 32u;
        a.WriteU32(c.SP + 24u, c.V0);
        a.WriteU32(c.SP + 32u, c.T0);
        c.T0 = a.ReadU32(c.SP + 128u);
        c.V0 = c.S7 + 44u;
        a.WriteU32(c.SP + 28u, c.V0);
        a.WriteU32(c.SP + 36u, c.T0);
        c.RA = 0x801C9290u;
        SoTN_main.RotTransPers4(c, m);
        c.A0 = c.S3;
        c.A1 = c.S2;
        c.A2 = c.S1;
        c.A3 = c.S0;
        c.T0 = 0x1F800000u;
        a.WriteU32(c.SP + 16u, c.S7);
        a.WriteU32(c.SP + 20u, c.S5);
        a.WriteU32(c.SP + 24u, c.FP);
        a.WriteU32(c.SP + 28u, c.T0);
        c.RA = 0x801C92B8u;
        func_801C88C4(c, m);
        c.V1 = 2147942400u;
        c.V1 = a.ReadU32(c.V1 - 15432u);
        a.WriteU16(c.S7 + 50u, (ushort)c.S4);
        c.V1 = a.ReadU32(c.V1 + 52u);
        // Bit 0x100 of the record's word at offset 52 chooses the path. When set, the code only
        // writes 8 into the list returned by the second func_801C88C4 call; otherwise it builds
        // the entity line and the shaded chain.
        c.V1 = c.V1 & 0x100u;
        if (c.V1 != 0u)
        {
            c.FP = c.V0;
            c.V0 = 8u;
            if (c.FP != 0u)
            {
                // Every node of the returned list, starting with the head, gets 8 at offset 50; a
                // null head skips the walk.
                a.WriteU16(c.FP + 50u, (ushort)c.V0);
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.FP = a.ReadU32(c.FP);
                    if (c.FP == 0u)
                    {
                        break;
                    }
                    a.WriteU16(c.FP + 50u, (ushort)c.V0);
                }
            }
        }
        else
        {
            // In this path FP keeps the returned list head for the shading loop further down.
            c.FP = c.V0;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8308u;
            c.A2 = a.ReadU32(c.SP + 120u);
            c.A3 = a.ReadU32(c.SP + 128u);
            c.A1 = 0x1F800000u;
            c.RA = 0x801C9314u;
            // Projects the single vertex at 8308 and writes its screen position to 0x1F800000,
            // where its x and y are read back as signed halfwords.
            SoTN_main.RotTransPers(c, m);
            c.S4 = 0x1F800000u;
            c.S4 = (uint)(short)a.ReadU16(c.S4);
            c.S5 = 0x1F800000u;
            c.S5 = (uint)(short)a.ReadU16(c.S5 + 2u);
            c.T0 = a.ReadU32(c.SP + 104u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            // S4 and S5 become that point's screen offset from the centre.
            c.S4 = c.S4 - c.T0;
            c.T0 = a.ReadU32(c.SP + 112u);
            c.A0 = c.S4;
            // Adding 7 to a negative value before the arithmetic shift by 3 makes the shift divide
            // by 8 rounding toward zero. For example, -20 becomes -13 >> 3 = -2 rather than -3.
            if ((int)c.S4 >= 0)
            {
                c.S5 = c.S5 - c.T0;
            }
            else
            {
                c.S5 = c.S5 - c.T0;
                c.A0 = c.S4 + 7u;
            }
            c.V0 = a.ReadU16(c.V1 + 20u);
            c.A0 = (uint)((int)c.A0 >> 3);
            // One eighth of the x offset is stored at the record's offset 16, negated when the
            // offset-20 flag that added the RotMatrixY turn is set.
            if (c.V0 == 0u)
            {
                a.WriteU16(c.V1 + 16u, (ushort)c.A0);
            }
            else
            {
                a.WriteU16(c.V1 + 16u, (ushort)c.A0);
                c.V0 = 0u - c.A0;
                a.WriteU16(c.V1 + 16u, (ushort)c.V0);
            }
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            if ((int)c.S5 >= 0)
            {
                c.V0 = c.S5;
            }
            else
            {
                c.V0 = c.S5;
                c.V0 = c.S5 + 7u;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            // One eighth of the y offset is stored at offset 18 and is never negated.
            a.WriteU16(c.V1 + 18u, (ushort)c.V0);
            // S1 counts from 2 to 7 while S2 and S3 start at twice the offset and grow by one
            // offset per pass, so pass k lands at k/8 of the way to the projected point. With dx
            // 80 and dy -40, x goes 20, 30, …, 70 and y goes -10, -15, …, -35.
            c.S1 = 2u;
            c.S6 = 2148007936u;
            c.S6 = c.S6 - 22184u;
            c.S3 = c.S5 << 1;
            c.S2 = c.S4 << 1;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S6;
                // RNO2_AllocEntity gets a range that starts at a fixed entity table and runs 6016
                // bytes. A zero result skips setup for that pass, but the positions still advance,
                // so the spacing is kept.
                c.A1 = c.S6 + 6016u;
                c.RA = 0x801C939Cu;
                RNO2_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 0x3Au;
                }
                else
                {
                    c.A0 = 0x3Au;
                    c.A1 = c.S0;
                    c.RA = 0x801C93B0u;
                    // The new entity is created from the current one with 0x3A, then its halfwords
                    // at 2 and 6 are overwritten with the centre-relative position.
                    RNO2_CreateEntityFromCurrentEntity(c, m);
                    if ((int)c.S2 >= 0)
                    {
                        c.V0 = c.S2;
                    }
                    else
                    {
                        c.V0 = c.S2;
                        c.V0 = c.S2 + 7u;
                    }
                    c.T0 = a.ReadU32(c.SP + 104u);
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V0 = c.T0 + c.V0;
                    a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    if ((int)c.S3 >= 0)
                    {
                        c.V0 = c.S3;
                    }
                    else
                    {
                        c.V0 = c.S3;
                        c.V0 = c.S3 + 7u;
                    }
                    c.T0 = a.ReadU32(c.SP + 112u);
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V0 = c.T0 + c.V0;
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                }
                c.S3 = c.S3 + c.S5;
                c.S1 = c.S1 + 1u;
                c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.S2 = c.S2 + c.S4;
                    continue;
                }
                break;
            }
            c.S2 = c.S2 + c.S4;
            // Six nodes from the returned head are shaded in turn. Node S1 gets level S1*16 on its
            // first colour pair and (S1+1)*16 on its second, and takes all four coordinates from
            // its successor.
            c.S7 = c.FP;
            c.S1 = 0u;
            c.A3 = 3u;
            c.A2 = 0x33u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = c.S1 << 4;
                c.FP = a.ReadU32(c.S7);
                c.A0 = c.S1 + 1u;
                // Byte 7 is set to 3 and bytes 4–6 to one level. The packed word at 4 is copied to
                // 16 and the word at 28 to 40, so both vertices of each edge share a colour.
                a.WriteU8(c.S7 + 7u, (byte)c.A3);
                a.WriteU8(c.S7 + 4u, (byte)c.V0);
                a.WriteU8(c.S7 + 5u, (byte)c.V0);
                a.WriteU8(c.S7 + 6u, (byte)c.V0);
                c.V0 = a.ReadU32(c.S7 + 4u);
                c.A1 = c.A0 << 4;
                a.WriteU8(c.S7 + 28u, (byte)c.A1);
                a.WriteU8(c.S7 + 29u, (byte)c.A1);
                a.WriteU8(c.S7 + 30u, (byte)c.A1);
                c.V1 = a.ReadU32(c.S7 + 28u);
                a.WriteU32(c.S7 + 16u, c.V0);
                a.WriteU32(c.S7 + 40u, c.V1);
                c.V0 = a.ReadU32(c.FP + 8u);
                a.WriteU32(c.S7 + 8u, c.V0);
                c.V0 = a.ReadU32(c.FP + 20u);
                a.WriteU32(c.S7 + 20u, c.V0);
                c.V0 = a.ReadU32(c.FP + 32u);
                a.WriteU32(c.S7 + 32u, c.V0);
                c.V0 = a.ReadU32(c.FP + 44u);
                c.S1 = c.A0;
                a.WriteU16(c.S7 + 50u, (ushort)c.A2);
                a.WriteU32(c.S7 + 44u, c.V0);
                // On exit S1 is 6 and A1 is 96, the last far shade, which the seventh node uses as
                // its near shade.
                c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.S7 = c.FP;
                    break;
                }
                c.S7 = c.FP;
            }
            // The seventh node gets near shade 96 and far shade 112. Its first two coordinates
            // take its own former third and fourth, and its last two are placed directly from the
            // offset.
            c.S7 = c.FP;
            c.V0 = 3u;
            a.WriteU8(c.S7 + 7u, (byte)c.V0);
            c.V0 = c.S1 + 1u;
            c.V0 = c.V0 << 4;
            a.WriteU8(c.S7 + 4u, (byte)c.A1);
            a.WriteU8(c.S7 + 5u, (byte)c.A1);
            a.WriteU8(c.S7 + 6u, (byte)c.A1);
            a.WriteU8(c.S7 + 28u, (byte)c.V0);
            a.WriteU8(c.S7 + 29u, (byte)c.V0);
            a.WriteU8(c.S7 + 30u, (byte)c.V0);
            c.V0 = a.ReadU32(c.S7 + 4u);
            c.V1 = a.ReadU32(c.S7 + 28u);
            c.A0 = a.ReadU32(c.S7 + 32u);
            c.A1 = a.ReadU32(c.S7 + 44u);
            c.A2 = c.S4;
            a.WriteU32(c.S7 + 16u, c.V0);
            a.WriteU32(c.S7 + 40u, c.V1);
            a.WriteU32(c.S7 + 8u, c.A0);
            if ((int)c.S4 >= 0)
            {
                a.WriteU32(c.S7 + 20u, c.A1);
            }
            else
            {
                a.WriteU32(c.S7 + 20u, c.A1);
                c.A2 = c.S4 + 3u;
            }
            // The third vertex sits at a quarter of the offset, so dx 80 gives centre x + 20; the
            // +3 adjustment makes the shift by 2 round toward zero.
            c.T0 = a.ReadU32(c.SP + 104u);
            c.V0 = (uint)((int)c.A2 >> 2);
            c.V0 = c.T0 + c.V0;
            a.WriteU16(c.S7 + 32u, (ushort)c.V0);
            if ((int)c.S5 >= 0)
            {
                c.V0 = c.S5;
            }
            else
            {
                c.V0 = c.S5;
                c.V0 = c.S5 + 3u;
            }
            c.T0 = a.ReadU32(c.SP + 112u);
            c.V0 = (uint)((int)c.V0 >> 2);
            c.V0 = c.T0 + c.V0;
            a.WriteU16(c.S7 + 34u, (ushort)c.V0);
            // The fourth vertex sits at seven eighths of the offset, computed as offset minus
            // offset/8, so dx 80 gives centre x + 70.
            c.T0 = a.ReadU32(c.SP + 104u);
            c.V0 = c.S4;
            if ((int)c.S4 >= 0)
            {
                c.A0 = c.T0 + c.S4;
            }
            else
            {
                c.A0 = c.T0 + c.S4;
                c.V0 = c.S4 + 7u;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.A0 - c.V0;
            a.WriteU16(c.S7 + 44u, (ushort)c.V0);
            c.T0 = a.ReadU32(c.SP + 112u);
            c.V0 = c.S5;
            if ((int)c.V0 >= 0)
            {
                c.A1 = c.T0 + c.V0;
            }
            else
            {
                c.A1 = c.T0 + c.V0;
                c.V0 = c.V0 + 7u;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.A1 - c.V0;
            a.WriteU16(c.S7 + 46u, (ushort)c.V0);
            c.V0 = 0x33u;
            a.WriteU16(c.S7 + 50u, (ushort)c.V0);
            // Every node after the seventh gets 8 at offset 50. S4 ends as the number of such
            // nodes, or 0 when there are none.
            c.S7 = a.ReadU32(c.S7);
            if (c.S7 == 0u)
            {
                c.S4 = 0u;
            }
            else
            {
                c.S4 = 0u;
                c.V0 = 8u;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    a.WriteU16(c.S7 + 50u, (ushort)c.V0);
                    c.S7 = a.ReadU32(c.S7);
                    if (c.S7 == 0u)
                    {
                        break;
                    }
                    c.S4 = c.S4 + 1u;
                }
                c.S4 = c.S4 + 1u;
            }
            // That count is passed to FntPrint with the fixed string address.
            c.A0 = 2149253120u;
            c.A0 = c.A0 + 8104u;
            c.A1 = c.S4;
            c.RA = 0x801C9588u;
            SoTN_main.FntPrint(c, m);
        }
        // Both paths meet here to restore the callee-saved registers and release the frame.
        c.RA = a.ReadU32(c.SP + 172u);
        c.FP = a.ReadU32(c.SP + 168u);
        c.S7 = a.ReadU32(c.SP + 164u);
        c.S6 = a.ReadU32(c.SP + 160u);
        c.S5 = a.ReadU32(c.SP + 156u);
        c.S4 = a.ReadU32(c.SP + 152u);
        c.S3 = a.ReadU32(c.SP + 148u);
        c.S2 = a.ReadU32(c.SP + 144u);
        c.S1 = a.ReadU32(c.SP + 140u);
        c.S0 = a.ReadU32(c.SP + 136u);
        c.SP = c.SP + 176u;
    }

    // Function: RNO2_InitPositionLerp
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO2_InitPositionLerp(CpuContext c, IMemory m)
    {
        // A0 points at three target halfwords. For each axis, target minus the record's current
        // value at 156/158/160 is stored at 164/166/168, and the current value is saved at
        // 172/174/176 as the start. With current x 50 and target 250, the delta is 200 and the
        // start 50; 16-bit subtraction wraps as the halfwords do.
        PSMemory a = (PSMemory)m;
        c.V1 = 2147942400u;
        c.V1 = a.ReadU32(c.V1 - 15432u);
        c.V0 = a.ReadU16(c.A0);
        c.A1 = a.ReadU16(c.V1 + 156u);
        c.A2 = a.ReadU16(c.V1 + 156u);
        c.V0 = c.V0 - c.A1;
        a.WriteU16(c.V1 + 164u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.A0 + 2u);
        c.A1 = a.ReadU16(c.V1 + 158u);
        c.A3 = a.ReadU16(c.V1 + 160u);
        c.V0 = c.V0 - c.A1;
        a.WriteU16(c.V1 + 166u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.A0 + 4u);
        c.A0 = a.ReadU16(c.V1 + 158u);
        c.A1 = a.ReadU16(c.V1 + 160u);
        a.WriteU16(c.V1 + 172u, (ushort)c.A2);
        c.V0 = c.V0 - c.A3;
        a.WriteU16(c.V1 + 174u, (ushort)c.A0);
        a.WriteU16(c.V1 + 176u, (ushort)c.A1);
        a.WriteU16(c.V1 + 168u, (ushort)c.V0);
    }

    // Function: RNO2_ApplyPositionLerp
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO2_ApplyPositionLerp(CpuContext c, IMemory m)
    {
        // Sets each axis to start + delta * t / 4096, where t is the word at the record's offset
        // 152 and the division truncates. A t of 0 gives the start and 4096 the target; start 50,
        // delta 200 and t 2048 give 150.
        PSMemory a = (PSMemory)m;
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.A1 = a.ReadU32(c.A0 + 152u);
        c.V0 = (uint)(short)a.ReadU16(c.A0 + 164u);
        long b = (long)(int)c.V0 * (long)(int)c.A1;
        c.LO = (uint)b;
        c.HI = (uint)(b >> 32);
        c.V1 = c.LO;
        // Adding 4095 to a negative product before the shift by 12 rounds toward zero: -200 * 2048
        // = -409600 gives exactly -100, while -1 * 1 gives 0 rather than -1.
        if ((int)c.V1 < 0)
        {
            c.V1 = c.V1 + 4095u;
        }
        c.V0 = (uint)(short)a.ReadU16(c.A0 + 166u);
        long e = (long)(int)c.V0 * (long)(int)c.A1;
        c.LO = (uint)e;
        c.HI = (uint)(e >> 32);
        c.V0 = a.ReadU16(c.A0 + 172u);
        c.V1 = (uint)((int)c.V1 >> 12);
        c.V0 = c.V0 + c.V1;
        c.V1 = c.LO;
        // Each axis reads only its own delta and start, so writing x before finishing y's rounding
        // does not change the results.
        if ((int)c.V1 >= 0)
        {
            a.WriteU16(c.A0 + 156u, (ushort)c.V0);
        }
        else
        {
            a.WriteU16(c.A0 + 156u, (ushort)c.V0);
            c.V1 = c.V1 + 4095u;
        }
        c.V0 = (uint)(short)a.ReadU16(c.A0 + 168u);
        long f = (long)(int)c.V0 * (long)(int)c.A1;
        c.LO = (uint)f;
        c.HI = (uint)(f >> 32);
        c.V0 = a.ReadU16(c.A0 + 174u);
        c.V1 = (uint)((int)c.V1 >> 12);
        c.V0 = c.V0 + c.V1;
        c.V1 = c.LO;
        if ((int)c.V1 >= 0)
        {
            a.WriteU16(c.A0 + 158u, (ushort)c.V0);
        }
        else
        {
            a.WriteU16(c.A0 + 158u, (ushort)c.V0);
            c.V1 = c.V1 + 4095u;
        }
        c.V0 = a.ReadU16(c.A0 + 176u);
        c.V1 = (uint)((int)c.V1 >> 12);
        c.V0 = c.V0 + c.V1;
        a.WriteU16(c.A0 + 160u, (ushort)c.V0);
    }

    // Function: RNO2_AnimateAzaghal
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO2_AnimateAzaghal(CpuContext c, IMemory m)
    {
        // A0 points to a script: its first word is the target handed to RNO2_InitPositionLerp and
        // its second word is the keyframe table.
        PSMemory a = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 20u, c.S1);
        a.WriteU32(c.SP + 16u, c.S0);
        // The word at offset 80 spans the step index at 80 and the frame counter at 82. The start
        // and delta are captured only when both are zero, so every later step interpolates between
        // that same start and target.
        c.V0 = a.ReadU32(c.V0 + 80u);
        if (c.V0 != 0u)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            c.A0 = a.ReadU32(c.S0);
            c.RA = 0x801C96D4u;
            RNO2_InitPositionLerp(c, m);
        }
        c.A1 = 2147942400u;
        c.A1 = a.ReadU32(c.A1 - 15432u);
        c.V0 = a.ReadU16(c.A1 + 80u);
        // Steps are 4-byte entries. The halfword at +2 of the current entry is the starting t, and
        // the next entry's first and second halfwords are the frame count and the ending t.
        c.S1 = a.ReadU32(c.S0 + 4u);
        c.V0 = c.V0 << 2;
        c.S1 = c.S1 + c.V0;
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 2u);
        c.V0 = 0x1000u;
        // A starting t of 0x1000, the full distance on RNO2_ApplyPositionLerp's 4096 scale, ends
        // the script with V0 0; any other value advances one frame and returns 1.
        if (c.V1 == c.V0)
        {
            c.V0 = 0u;
        }
        else
        {
            c.V0 = 0u;
            // The counter at 82 is incremented before use, so the first frame of a step already
            // moves by one frame's share.
            c.S0 = a.ReadU16(c.A1 + 82u);
            c.S0 = c.S0 + 1u;
            a.WriteU16(c.A1 + 82u, (ushort)c.S0);
            c.S0 = c.S0 << 16;
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 2u);
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 6u);
            c.S0 = (uint)((int)c.S0 >> 16);
            c.V0 = c.V0 - c.A0;
            // t = start + (end - start) * counter / frames, with truncating division. Start 0, end
            // 4096, 32 frames and counter 8 give 1024, a quarter of the delta.
            long b = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)b;
            c.HI = (uint)(b >> 32);
            c.V0 = c.LO;
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 4u);
            if (c.V1 != 0u)
            {
                if (c.V0 == 0x80000000u && c.V1 == 0xFFFFFFFFu)
                {
                    c.LO = 2147483648u;
                    c.HI = 0u;
                }
                else
                {
                    c.LO = (uint)((int)c.V0 / (int)c.V1);
                    c.HI = (uint)((int)c.V0 % (int)c.V1);
                }
            }
            // A zero frame count, or -1 with a product of 0x80000000, reaches Bios.Break.
            if (c.V1 == 0u)
            {
                Bios.Break(c, m);
            }
            c.At = 0xFFFFFFFFu;
            if (c.V1 != c.At)
            {
                c.At = 2147483648u;
            }
            else
            {
                c.At = 2147483648u;
                if (c.V0 == c.At)
                {
                    Bios.Break(c, m);
                }
            }
            c.V0 = c.LO;
            c.A0 = c.A0 + c.V0;
            // The computed t goes to the record's offset 152, where RNO2_ApplyPositionLerp reads
            // it.
            a.WriteU32(c.A1 + 152u, c.A0);
            c.RA = 0x801C9770u;
            RNO2_ApplyPositionLerp(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 4u);
            // When the counter reaches the frame count, it resets to 0 and the index advances.
            // Because each step also reads the next entry, the table needs an entry after every
            // step it reaches.
            if (c.S0 != c.V0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.V1 = 2147942400u;
                c.V1 = a.ReadU32(c.V1 - 15432u);
                c.V0 = a.ReadU16(c.V1 + 80u);
                a.WriteU16(c.V1 + 82u, (ushort)0);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.V1 + 80u, (ushort)c.V0);
                c.V0 = 1u;
            }
        }
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
