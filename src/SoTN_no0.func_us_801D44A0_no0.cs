/*
 * Runs one step of an entity whose base address arrives in A0. The halfword at offset 44 chooses
 * the path: zero runs a one-time setup, nonzero runs a per-call update. Setup initializes the
 * entity and asks a function pointer held in memory for an index. A result of -1 destroys the
 * entity; any other index selects two linked 52-byte records, which get fixed field values, and
 * the entity gets starting angles. Update passes the entity and blocks at multiples of 188 bytes
 * around it to func_801CD78C_no0. It builds a GTE rotation and translation to project a fixed
 * vector with RotTransPers, then calls func_us_801D2424_no0 once for each record. When the offset
 * 44 value is 9, cosine-driven offsets are added at several steps.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled
{
    public static partial class SoTN_no0
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D44A0_no0(CpuContext c, IMemory m)
        {
            // The cast requires the memory object to be a PSMemory; any other IMemory throws
            // InvalidCastException here.
            PSMemory a = (PSMemory)m;
            // Frame layout: SP+16..24 hold outgoing stack arguments, SP+32..52 working points and
            // angles, SP+56 a translation vector, SP+72 a matrix, SP+104 the copied vector,
            // SP+112..120 RotTransPers outputs, SP+128..144 saved registers.
            c.SP = c.SP - 152u;
            a.WriteU32(c.SP + 132u, c.S1);
            // S1 keeps the entity base for the whole call; being callee-saved, it survives every
            // nested call.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 144u, c.RA);
            a.WriteU32(c.SP + 140u, c.S3);
            a.WriteU32(c.SP + 136u, c.S2);
            a.WriteU32(c.SP + 128u, c.S0);
            // The left/right word read pairs copy 8 bytes from a fixed address that need not be
            // aligned into SP+104, the input vector for RotTransPers below.
            c.A1 = 2149318656u;
            c.A1 = c.A1 + 5764u;
            c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3u);
            c.V0 = a.ReadWordRight(c.V0, c.A1);
            c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7u);
            c.V1 = a.ReadWordRight(c.V1, c.A1 + 4u);
            a.WriteWordLeft(c.SP + 107u, c.V0);
            a.WriteWordRight(c.SP + 104u, c.V0);
            a.WriteWordLeft(c.SP + 111u, c.V1);
            a.WriteWordRight(c.SP + 108u, c.V1);
            // S2 points 564 bytes below the entity, so the halfword read at S1-544 is offset 20 of
            // that block.
            c.S2 = c.S1 - 564u;
            // On the setup call this reads offset 176 before the setup path stores 1920 there, so
            // the first value at offset 30 comes from the entity's earlier contents.
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 176u);
            c.V1 = a.ReadU16(c.S1 - 544u);
            c.V0 = c.V0 - 2048u;
            // Copies the neighbour's offset-20 flag; it later picks the sign of every cosine
            // offset and whether a half turn about Y is applied.
            a.WriteU16(c.S1 + 20u, (ushort)c.V1);
            // Signed halving that rounds toward zero: the sign bit is added before the arithmetic
            // shift. Example: offset 176 = 2047 gives -1, plus 1 is 0, halved is 0; a plain shift
            // would give -1.
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V1 = a.ReadU16(c.S1 + 44u);
            c.V0 = (uint)((int)c.V0 >> 1);
            if (c.V1 != 0u)
            {
                // Both paths store this halved value at offset 30.
                a.WriteU16(c.S1 + 30u, (ushort)c.V0);
                c.A0 = c.S2;
                c.A1 = 16u;
                c.A2 = (uint)(short)a.ReadU16(c.S1 + 176u);
                c.A3 = c.S1;
                c.RA = 2149402328u;
                // The RA value set before each call stands for the MIPS return address and is kept
                // alongside the C# call.
                func_801CD78C_no0(c, m);
                c.V1 = a.ReadU16(c.S1 + 44u);
                c.V0 = 9u;
                if (c.V1 == c.V0)
                {
                    c.A0 = (uint)(short)a.ReadU16(c.S1 + 130u);
                    c.RA = 2149402356u;
                    // rcos takes an angle where 4096 is a full turn and returns the cosine in 4.12
                    // fixed point, so 4096 means 1.0.
                    SoTN_main.rcos(c, m);
                    c.V1 = a.ReadU16(c.S1 + 20u);
                    if (c.V1 != 0u)
                    {
                        // The cosine shifted by 4 is subtracted when the flag is set and added
                        // otherwise; at cosine 4096 the word at offset 0 moves by 65536, one unit
                        // of its upper half.
                        c.A0 = c.V0 << 4;
                        c.V0 = a.ReadU32(c.S1);
                        c.V0 = c.V0 - c.A0;
                    }
                    else
                    {
                        c.A0 = c.V0 << 4;
                        c.V0 = a.ReadU32(c.S1);
                        c.V0 = c.A0 + c.V0;
                    }
                    a.WriteU32(c.S1, c.V0);
                }
                c.A0 = c.S1;
                c.A1 = 8u;
                c.A2 = (uint)(short)a.ReadU16(c.S1 + 152u);
                c.A3 = c.S1 + 752u;
                c.RA = 2149402420u;
                func_801CD78C_no0(c, m);
                c.A0 = c.S1;
                c.A1 = 18u;
                c.A3 = c.S1 + 940u;
                c.V0 = a.ReadU16(c.S1 + 152u);
                c.A2 = (uint)(short)a.ReadU16(c.S1 + 152u);
                // Offset 782 is 752+30, so the block at +752 gets this angle minus 512 in the same
                // field the entity uses at +30; offset 970 below is 940+30 in the same way.
                c.V0 = c.V0 - 512u;
                a.WriteU16(c.S1 + 782u, (ushort)c.V0);
                c.RA = 2149402452u;
                func_801CD78C_no0(c, m);
                // These are the signed upper halves of the words at offsets 0 and 4.
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 2u);
                c.V0 = a.ReadU16(c.S1 + 152u);
                c.A1 = (uint)(short)a.ReadU16(c.S1 + 6u);
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 86u);
                c.V0 = c.V0 - 512u;
                a.WriteU16(c.S1 + 970u, (ushort)c.V0);
                c.V0 = 2u;
                // With offset 86 equal to 2 (the value setup writes), y moves up 6 and x moves 12
                // against the facing flag. Otherwise y moves down 6 and x moves 10 with it.
                // Example: flag set, x=100, y=50 gives 88, 44.
                if (c.V1 == c.V0)
                {
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    if (c.V0 != 0u)
                    {
                        c.A1 = c.A1 - 6u;
                        c.A0 = c.A0 - 12u;
                    }
                    else
                    {
                        c.A1 = c.A1 - 6u;
                        c.A0 = c.A0 + 12u;
                    }
                }
                else
                {
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    if (c.V0 != 0u)
                    {
                        c.A1 = c.A1 + 6u;
                        c.A0 = c.A0 + 10u;
                    }
                    else
                    {
                        c.A1 = c.A1 + 6u;
                        c.A0 = c.A0 - 10u;
                    }
                }
                // These go into the upper halves of the words at SP+32 and SP+36, which form the
                // working point.
                a.WriteU16(c.SP + 34u, (ushort)c.A0);
                a.WriteU16(c.SP + 38u, (ushort)c.A1);
                c.V1 = a.ReadU16(c.S1 + 44u);
                c.V0 = 9u;
                if (c.V1 == c.V0)
                {
                    c.A0 = (uint)(short)a.ReadU16(c.S1 + 130u);
                    c.RA = 2149402584u;
                    SoTN_main.rcos(c, m);
                    c.V1 = a.ReadU16(c.S1 + 20u);
                    if (c.V1 != 0u)
                    {
                        // Shifted by 5, so this offset is twice the one applied to offset 0 above.
                        c.A0 = c.V0 << 5;
                        c.V0 = a.ReadU32(c.SP + 32u);
                        c.V0 = c.V0 - c.A0;
                    }
                    else
                    {
                        c.A0 = c.V0 << 5;
                        c.V0 = a.ReadU32(c.SP + 32u);
                        c.V0 = c.A0 + c.V0;
                    }
                    a.WriteU32(c.SP + 32u, c.V0);
                }
                c.A0 = c.SP + 32u;
                c.A2 = (uint)(short)a.ReadU16(c.S1 + 150u);
                c.V0 = a.ReadU32(c.SP + 32u);
                // A1 is -3 as an unsigned register value.
                c.A1 = 4294967293u;
                // The working point is copied to words 0 and 4 of the block at offset 564 before
                // the call; A3 equals A0, so the call gets SP+32 as both pointer arguments.
                a.WriteU32(c.S1 + 564u, c.V0);
                c.V0 = a.ReadU32(c.SP + 36u);
                c.A3 = c.A0;
                a.WriteU32(c.S1 + 568u, c.V0);
                c.RA = 2149402664u;
                func_801CD78C_no0(c, m);
                // SP+48, SP+50 and SP+52 hold three angles: X from offset 148, Y zero, Z from
                // offset 150.
                c.V0 = a.ReadU16(c.S1 + 148u);
                a.WriteU16(c.SP + 50u, (ushort)0);
                a.WriteU16(c.SP + 48u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 150u);
                a.WriteU16(c.SP + 52u, (ushort)c.V0);
                c.V1 = a.ReadU16(c.S1 + 44u);
                c.V0 = 9u;
                if (c.V1 == c.V0)
                {
                    c.A0 = (uint)(short)a.ReadU16(c.S1 + 130u);
                    c.RA = 2149402716u;
                    SoTN_main.rcos(c, m);
                    c.V1 = a.ReadU16(c.SP + 52u);
                    // The arithmetic shift keeps the sign, so a cosine of 4096 adds 128 to the Z
                    // angle and -4096 subtracts 128.
                    c.V0 = (uint)((int)c.V0 >> 5);
                    c.V1 = c.V1 + c.V0;
                    a.WriteU16(c.SP + 52u, (ushort)c.V1);
                }
                // RotMatrix builds the matrix at SP+72 from an angle vector at a fixed address;
                // the X and Z rotations are then applied to that matrix in turn.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8088u;
                c.S0 = c.SP + 72u;
                c.A1 = c.S0;
                c.RA = 2149402752u;
                SoTN_main.RotMatrix(c, m);
                c.A0 = (uint)(short)a.ReadU16(c.SP + 48u);
                c.A1 = c.S0;
                c.RA = 2149402764u;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = (uint)(short)a.ReadU16(c.SP + 52u);
                c.A1 = c.S0;
                c.RA = 2149402776u;
                SoTN_main.RotMatrixZ(c, m);
                c.V0 = a.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u)
                {
                    // 2048 is half of the 4096 full turn, applied about Y only when the facing
                    // flag is set.
                    c.A0 = 2048u;
                    c.A1 = c.S0;
                    c.RA = 2149402804u;
                    SoTN_main.RotMatrixY(c, m);
                }
                c.A0 = c.S0;
                c.A1 = c.SP + 56u;
                c.V0 = 1024u;
                // Translation vector (0, 0, 1024) for the matrix.
                a.WriteU32(c.SP + 56u, 0u);
                a.WriteU32(c.SP + 60u, 0u);
                a.WriteU32(c.SP + 64u, c.V0);
                c.RA = 2149402832u;
                SoTN_main.TransMatrix(c, m);
                // Rotation and translation must be loaded into the GTE before RotTransPers uses
                // them.
                c.A0 = c.S0;
                c.RA = 2149402840u;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = c.S0;
                c.RA = 2149402848u;
                SoTN_main.SetTransMatrix(c, m);
                c.A0 = 1024u;
                c.RA = 2149402856u;
                SoTN_main.SetGeomScreen(c, m);
                // The screen offset is the working point, so the projection is centred on the
                // position computed above.
                c.A0 = (uint)(short)a.ReadU16(c.SP + 34u);
                c.A1 = (uint)(short)a.ReadU16(c.SP + 38u);
                c.RA = 2149402872u;
                SoTN_main.SetGeomOffset(c, m);
                // Projects the vector at SP+104: screen x and y land in the halves at SP+112 and
                // SP+114, depth at SP+116 and flags at SP+120.
                c.A0 = c.SP + 104u;
                c.A1 = c.SP + 112u;
                c.A2 = c.SP + 116u;
                c.A3 = c.SP + 120u;
                c.RA = 2149402892u;
                SoTN_main.RotTransPers(c, m);
                // The projected x and y become a second point in the upper halves at SP+40 and
                // SP+44. Stack words SP+16, SP+20 and SP+24 carry the fifth to seventh arguments:
                // Z angle, 4 and the first record.
                c.A0 = c.SP + 32u;
                c.A2 = 4u;
                c.V0 = a.ReadU16(c.SP + 112u);
                c.V1 = (uint)(short)a.ReadU16(c.SP + 114u);
                c.A1 = (uint)(short)a.ReadU16(c.SP + 52u);
                c.A3 = c.SP + 40u;
                a.WriteU16(c.SP + 42u, (ushort)c.V0);
                a.WriteU16(c.SP + 46u, (ushort)c.V1);
                // S0 is the record address stored by setup at offset 124.
                c.S0 = a.ReadU32(c.S1 + 124u);
                c.V0 = 4u;
                a.WriteU32(c.SP + 16u, c.A1);
                a.WriteU32(c.SP + 20u, c.V0);
                a.WriteU32(c.SP + 24u, c.S0);
                c.RA = 2149402948u;
                func_us_801D2424_no0(c, m);
                c.V1 = a.ReadU16(c.S1 + 22u);
                // With bit 15 of offset 22 set, the record gets its low 12 bits; otherwise it gets
                // 556, the value setup wrote. Example: 0x8123 gives 0x123 (291), and 0x0123 gives
                // 556.
                c.V0 = c.V1 & 32768u;
                if (c.V0 != 0u)
                {
                    c.V0 = c.V1 & 4095u;
                }
                else
                {
                    c.V0 = c.V1 & 4095u;
                    c.V0 = 556u;
                }
                a.WriteU16(c.S0 + 14u, (ushort)c.V0);
                c.A0 = c.SP + 32u;
                c.A1 = 4294967291u;
                // Word 0 of the first record leads to the second record, the same chain setup
                // fills.
                c.S0 = a.ReadU32(c.S0);
                c.V0 = a.ReadU16(c.SP + 112u);
                c.V1 = (uint)(short)a.ReadU16(c.SP + 114u);
                c.A3 = c.A0;
                // The projected point replaces the working point before the next two calls.
                a.WriteU16(c.SP + 34u, (ushort)c.V0);
                a.WriteU16(c.SP + 38u, (ushort)c.V1);
                c.A2 = (uint)(short)a.ReadU16(c.S1 + 128u);
                c.S2 = c.S1 + 376u;
                c.RA = 2149403020u;
                // The first call passes SP+32 as both pointers with A1 = -5; the second writes
                // into the block at offset 376 with A1 = 26.
                func_801CD78C_no0(c, m);
                c.A0 = c.SP + 32u;
                c.A1 = 26u;
                c.A2 = (uint)(short)a.ReadU16(c.S1 + 128u);
                c.A3 = c.S2;
                c.RA = 2149403040u;
                func_801CD78C_no0(c, m);
                c.V0 = a.ReadU16(c.S1 + 128u);
                c.S3 = (uint)(short)a.ReadU16(c.S1 + 128u);
                c.V1 = a.ReadU16(c.S1 + 44u);
                // Offset 406 is 376+30 and gets the offset-128 angle minus 1536.
                c.V0 = c.V0 - 1536u;
                a.WriteU16(c.S1 + 406u, (ushort)c.V0);
                c.V0 = 9u;
                if (c.V1 == c.V0)
                {
                    c.A0 = (uint)(short)a.ReadU16(c.S1 + 130u);
                    c.RA = 2149403084u;
                    SoTN_main.rcos(c, m);
                    // Forms 13 times the cosine with shifts: (2v+v)*4+v. The shift by 4 then gives
                    // 208v. Example: cosine 4096 gives 53248, then 851968, moving the word at +376
                    // by 13 in its upper half.
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    if (c.V0 != 0u)
                    {
                        c.A0 = c.V1 << 4;
                        c.V0 = a.ReadU32(c.S1 + 376u);
                        c.V0 = c.V0 - c.A0;
                    }
                    else
                    {
                        c.A0 = c.V1 << 4;
                        c.V0 = a.ReadU32(c.S1 + 376u);
                        c.V0 = c.A0 + c.V0;
                    }
                    a.WriteU32(c.S1 + 376u, c.V0);
                    // A0 is that offset's upper half, so ratan2 gets y=13, x=26 at full cosine,
                    // about 302 of 4096 units.
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A1 = 26u;
                    // Offset 130 advances by the old offset 132, offset 134 grows by 2, and offset
                    // 132 becomes half the new offset 134. Example: 134 goes 10 to 12 and 132
                    // becomes 6, so the step at 130 grows over calls.
                    c.V0 = a.ReadU16(c.S1 + 130u);
                    c.A2 = a.ReadU16(c.S1 + 132u);
                    c.V1 = a.ReadU16(c.S1 + 134u);
                    c.V0 = c.V0 + c.A2;
                    c.V1 = c.V1 + 2u;
                    a.WriteU16(c.S1 + 134u, (ushort)c.V1);
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 17);
                    a.WriteU16(c.S1 + 130u, (ushort)c.V0);
                    a.WriteU16(c.S1 + 132u, (ushort)c.V1);
                    c.RA = 2149403196u;
                    SoTN_main.ratan2(c, m);
                    // S3, the offset-128 angle plus the ratan2 result, is cut to a signed 16-bit
                    // value before being passed on.
                    c.S3 = c.S3 + c.V0;
                }
                c.A0 = c.SP + 32u;
                c.A1 = c.S3 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A2 = 8u;
                c.A3 = c.S2;
                c.V0 = 8u;
                a.WriteU32(c.SP + 16u, c.A1);
                a.WriteU32(c.SP + 20u, c.V0);
                a.WriteU32(c.SP + 24u, c.S0);
                c.RA = 2149403240u;
                func_us_801D2424_no0(c, m);
                // Same rule as for the first record, with a default of 555, applied to the second
                // record.
                c.A0 = a.ReadU16(c.S1 + 22u);
                c.V0 = c.A0 & 32768u;
                if (c.V0 != 0u)
                {
                    c.V0 = c.A0 & 4095u;
                }
                else
                {
                    c.V0 = c.A0 & 4095u;
                    c.V0 = 555u;
                }
                a.WriteU16(c.S0 + 14u, (ushort)c.V0);
            }
            else
            {
                a.WriteU16(c.S1 + 30u, (ushort)c.V0);
                // InitializeEntity receives a fixed data address; the fields below are written
                // after it returns.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2948u;
                c.S3 = 2u;
                c.RA = 2149401888u;
                InitializeEntity_no0(c, m);
                c.A0 = 2u;
                c.V0 = 32766u;
                a.WriteU16(c.S1 + 62u, (ushort)c.V0);
                c.V0 = 1920u;
                a.WriteU16(c.S1 + 176u, (ushort)c.V0);
                c.V0 = 177u;
                a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S1 + 25u);
                c.S2 = 12u;
                a.WriteU16(c.S1 + 86u, (ushort)c.S3);
                a.WriteU8(c.S1 + 70u, (byte)c.S2);
                a.WriteU8(c.S1 + 71u, (byte)c.S2);
                // Sets bit 2 of byte offset 25 and keeps the other bits.
                c.V0 = c.V0 | 4u;
                a.WriteU8(c.S1 + 25u, (byte)c.V0);
                // Loads a function pointer from a fixed address and calls it through the
                // dispatcher with A0 = 2, A1 = 2; only the sign-extended low 16 bits of the result
                // are used.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 2u;
                c.RA = 2149401964u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                // A result of -1 destroys the entity and leaves the records untouched.
                if (c.A0 != c.V0)
                {
                    // The index times 52 by shifts: ((2a+a)*4+a)*4. Example: index 3 gives 156
                    // bytes past the table base.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652u;
                    c.S0 = c.V0 + c.V1;
                    c.V1 = 8388608u;
                    c.T0 = 4u;
                    c.A3 = 19u;
                    c.A2 = 56u;
                    c.V0 = a.ReadU32(c.S1 + 52u);
                    c.A1 = 16u;
                    // The index goes to offset 100 and the record address to offset 124, which the
                    // update path reads back. Bit 23 (8388608) of word offset 52 is set.
                    a.WriteU32(c.S1 + 100u, c.A0);
                    c.A0 = 192u;
                    a.WriteU32(c.S1 + 124u, c.S0);
                    c.V0 = c.V0 | c.V1;
                    a.WriteU32(c.S1 + 52u, c.V0);
                    // First record fields; 556 here matches the update path's default.
                    c.V0 = 556u;
                    a.WriteU16(c.S0 + 14u, (ushort)c.V0);
                    c.V0 = 55u;
                    a.WriteU8(c.S0 + 12u, (byte)c.V0);
                    c.V0 = 63u;
                    a.WriteU8(c.S0 + 24u, (byte)c.V0);
                    c.V0 = 5u;
                    a.WriteU8(c.S0 + 25u, (byte)c.V0);
                    c.V0 = 48u;
                    a.WriteU8(c.S0 + 36u, (byte)c.V0);
                    c.V0 = 64u;
                    c.V1 = 128u;
                    a.WriteU8(c.S0 + 4u, (byte)c.V0);
                    c.V0 = 180u;
                    a.WriteU8(c.S0 + 7u, (byte)c.T0);
                    a.WriteU16(c.S0 + 26u, (ushort)c.A3);
                    a.WriteU8(c.S0 + 13u, (byte)0);
                    a.WriteU8(c.S0 + 37u, (byte)c.S2);
                    a.WriteU8(c.S0 + 48u, (byte)c.A2);
                    a.WriteU8(c.S0 + 49u, (byte)c.A1);
                    a.WriteU8(c.S0 + 5u, (byte)c.A0);
                    a.WriteU8(c.S0 + 6u, (byte)c.V1);
                    a.WriteU8(c.S0 + 16u, (byte)c.V1);
                    a.WriteU8(c.S0 + 17u, (byte)0);
                    a.WriteU8(c.S0 + 18u, (byte)c.A0);
                    a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 50u, (ushort)c.S3);
                    // The second record is reached through word 0 of the first, as the update path
                    // does.
                    c.S0 = a.ReadU32(c.S0);
                    c.V0 = 555u;
                    a.WriteU16(c.S0 + 14u, (ushort)c.V0);
                    c.V0 = 80u;
                    a.WriteU8(c.S0 + 12u, (byte)c.V0);
                    a.WriteU8(c.S0 + 24u, (byte)c.V0);
                    c.V0 = 32u;
                    a.WriteU8(c.S0 + 7u, (byte)c.T0);
                    a.WriteU16(c.S0 + 26u, (ushort)c.A3);
                    a.WriteU8(c.S0 + 13u, (byte)c.A1);
                    a.WriteU8(c.S0 + 25u, (byte)c.V0);
                    a.WriteU8(c.S0 + 36u, (byte)c.A2);
                    a.WriteU8(c.S0 + 37u, (byte)c.A1);
                    a.WriteU8(c.S0 + 48u, (byte)c.A2);
                    a.WriteU8(c.S0 + 49u, (byte)c.V0);
                    c.V0 = 181u;
                    a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    c.V0 = 384u;
                    a.WriteU16(c.S0 + 50u, (ushort)c.S3);
                    a.WriteU8(c.S0 + 4u, (byte)c.V1);
                    a.WriteU8(c.S0 + 17u, (byte)c.V1);
                    a.WriteU8(c.S0 + 30u, (byte)c.V1);
                    a.WriteU8(c.S0 + 41u, (byte)c.A0);
                    a.WriteU8(c.S0 + 40u, (byte)c.A0);
                    // Starting angles: offset 128 = 384, 148 = 256, 150 = -448 (stored as 0xFE40),
                    // 152 = 512; the update path feeds them to its calls.
                    a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                    c.V0 = 256u;
                    a.WriteU16(c.S1 + 148u, (ushort)c.V0);
                    c.V0 = 4294966848u;
                    a.WriteU16(c.S1 + 150u, (ushort)c.V0);
                    c.V0 = 512u;
                    a.WriteU16(c.S1 + 152u, (ushort)c.V0);
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S1;
                    c.RA = 2149401992u;
                    DestroyEntity_no0(c, m);
                }
            }
            // Restores the saved registers and releases the 152-byte frame in reverse of the
            // entry.
            c.RA = a.ReadU32(c.SP + 144u);
            c.S3 = a.ReadU32(c.SP + 140u);
            c.S2 = a.ReadU32(c.SP + 136u);
            c.S1 = a.ReadU32(c.SP + 132u);
            c.S0 = a.ReadU32(c.SP + 128u);
            c.SP = c.SP + 152u;
        }
    }
}
