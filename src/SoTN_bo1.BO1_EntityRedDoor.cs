/*
 * Runs one frame of an entity's state machine and then redraws it. The entity record arrives in A0
 * and is held in S1, and the halfword at +0x2C picks a handler through a six-word jump table. Most
 * handlers fall into a shared tail that positions a linked chain of four-vertex primitives and
 * stamps four halfwords into a map. The setup handler obtains the chain, keeps its index at +0x64
 * and hides some members. Later handlers move an angle at +0x84 toward 0x800, 0xC00 or 0x1000 and
 * write the words at 0x80072EF4 and 0x80072EFC. Bit 0x100 of the halfword at +0x30 mirrors almost
 * every choice: offsets, target angles, call arguments and which primitives are hidden.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo1
    {
        /// <summary>
        /// Works entirely on the register set in c and the memory in m. S0–S7, FP and RA are saved
        /// in a 0x40-byte frame and restored at the shared exit, so the caller gets them back on
        /// every path that reaches that exit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_EntityRedDoor(CpuContext c, IMemory m)
        {
            // The typed ReadU8/U16/U32 and Write calls below need PSMemory, so the cast throws
            // InvalidCastException if m is any other IMemory.
            PSMemory mem = (PSMemory)m;

            // Frame layout: SP+0x10 holds a flag across the drawing loop, and SP+0x18 to SP+0x3C
            // hold S0–S7, FP and RA.
            c.SP -= 0x40;
            mem.WriteU32(c.SP + 0x1C, c.S1);
            // S1 keeps the entity pointer for the whole function because A0 is reused as an
            // argument for nearly every call.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 0x3C, c.RA);
            mem.WriteU32(c.SP + 0x38, c.FP);
            mem.WriteU32(c.SP + 0x34, c.S7);
            mem.WriteU32(c.SP + 0x30, c.S6);
            mem.WriteU32(c.SP + 0x2C, c.S5);
            mem.WriteU32(c.SP + 0x28, c.S4);
            mem.WriteU32(c.SP + 0x24, c.S3);
            mem.WriteU32(c.SP + 0x20, c.S2);
            mem.WriteU32(c.SP + 0x18, c.S0);
            // The state is read as an unsigned halfword. States 0–5 go through the table. Anything
            // larger skips all state logic and enters the drawing tail with V1 still holding that
            // state.
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = (uint)((c.V1 < 0x00000006) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L_BO1_EntityRedDoor_14B8;
            }
            c.V0 = c.V1 << 2;
            // The table entry sits at 0x801A0B98 + state*4; for example, state 3 reads the word at
            // 0x801A0BA4. That word is matched against the six handler addresses, and a word
            // matching none of them is called through Dispatcher instead.
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0xB98);
            switch (c.V0)
            {
                case 0x801A7DDC: goto L_BO1_EntityRedDoor_7DDC;
                case 0x801A8128: goto L_BO1_EntityRedDoor_8128;
                case 0x801A82B4: goto L_BO1_EntityRedDoor_82B4;
                case 0x801A8364: goto L_BO1_EntityRedDoor_8364;
                case 0x801A83B0: goto L_BO1_EntityRedDoor_83B0;
                case 0x801A83F8: goto L_BO1_EntityRedDoor_83F8;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        L_BO1_EntityRedDoor_7DDC:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xAE0;
            c.RA = 0x801A7DEC;
            BO1_InitializeEntity(c, m);
            c.V0 = 7;
            mem.WriteU16(c.S1 + 0x54, (ushort)(c.V0));
            c.V0 = 1;
            mem.WriteU16(c.S1 + 0x56, (ushort)(c.V0));
            // +0x24 becomes the halfword at 0x800733FC minus 0x20, and y at +0x06 is increased by
            // 0x1F. The same global minus 0x20 is written into each primitive at +0x26 below.
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x33FC);
            c.V1 = mem.ReadU16(c.S1 + 0x30);
            mem.WriteU16(c.S1 + 0x14, (ushort)(0));
            c.V0 = c.V0 - 0x20;
            mem.WriteU16(c.S1 + 0x24, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 0x06);
            c.V1 = c.V1 & 0x100;
            c.V0 = c.V0 + 0x1F;
            mem.WriteU16(c.S1 + 0x06, (ushort)(c.V0));
            if (c.V1 == 0) goto L_BO1_EntityRedDoor_148;
            // +0x86 is a signed x offset: -4 (0xFFFC as a halfword) when bit 0x100 is set, 4 when
            // it is clear. It is added to x at +0x02 here and subtracted again in the drawing
            // tail.
            c.V0 = 0xFFFFFFFC;
            goto L_BO1_EntityRedDoor_14C;
        L_BO1_EntityRedDoor_148:
            c.V0 = 4;
        L_BO1_EntityRedDoor_14C:
            mem.WriteU16(c.S1 + 0x86, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 0x02);
            c.V1 = mem.ReadU16(c.S1 + 0x86);
            c.A0 = 4;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S1 + 0x02, (ushort)(c.V0));
            c.V0 = 0x80040000;
            // The function pointer stored at 0x8003C7B8 is called with A0=4 and A1=3. Its V0 is
            // sign-extended from 16 bits and kept at +0x64 as the chain index. A result of 0xFFFF
            // becomes -1, and then the entity goes to DestroyEntity_bo1 and the function leaves
            // without drawing.
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 3;
            c.RA = 0x801A7E60;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFF;
            mem.WriteU32(c.S1 + 0x64, c.V0);
            if (c.V0 != c.V1) goto L_BO1_EntityRedDoor_1CC;
            c.A0 = c.S1;
            c.RA = 0x801A7E7C;
            DestroyEntity_bo1(c, m);
            goto L_BO1_EntityRedDoor_1CC0;
        L_BO1_EntityRedDoor_1CC:
            c.T0 = 0x80180000;
            c.T0 = c.T0 + 0x142C;
            c.S2 = 0;
            c.V1 = mem.ReadU32(c.S1 + 0x64);
            c.A0 = mem.ReadU16(c.S1 + 0x06);
            // Primitive address = index*0x34 + 0x80086FEC, built as ((i*3)*4 + i)*4 = 52i. For
            // index 2 this is 0x68 + 0x80086FEC = 0x80087054. The same sequence recurs wherever
            // +0x64 is turned into a chain head.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S0 = c.V0 + c.V1;
            // The y at +0x06 already includes the +0x1F, so A3 equals the y from before that
            // adjustment and A2 lies 0x3E beyond it.
            c.A3 = c.A0 - 0x1F;
            c.V0 = mem.ReadU32(c.S1 + 0x34);
            c.V1 = 0x800000;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 0x34, c.V0);
            if (c.S0 != 0)
            {
                c.A2 = c.A0 + 0x1F;
                c.A1 = 0x7F;
                c.A0 = c.T0 + 7;
                // Initialises every primitive in the chain, following the next pointer at +0x0
                // until it is zero. S2 counts the position from the head.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Entry bytes 0–3 go to +0x0C, +0x18, +0x24 and +0x30. Bytes 4–7 go to the
                    // byte after each of those: +0x0D, +0x19, +0x25 and +0x31.
                    c.V0 = mem.ReadU8(c.T0 + 0);
                    mem.WriteU8(c.S0 + 0xC, (byte)(c.V0));
                    c.V0 = mem.ReadU8(c.A0 - 6);
                    mem.WriteU8(c.S0 + 0x18, (byte)(c.V0));
                    c.V0 = mem.ReadU8(c.A0 - 5);
                    mem.WriteU8(c.S0 + 0x24, (byte)(c.V0));
                    c.V0 = mem.ReadU8(c.A0 - 4);
                    mem.WriteU8(c.S0 + 0x30, (byte)(c.V0));
                    c.V0 = mem.ReadU8(c.A0 - 3);
                    mem.WriteU8(c.S0 + 0xD, (byte)(c.V0));
                    c.V0 = mem.ReadU8(c.A0 - 2);
                    mem.WriteU8(c.S0 + 0x19, (byte)(c.V0));
                    c.V0 = mem.ReadU8(c.A0 - 1);
                    mem.WriteU8(c.S0 + 0x25, (byte)(c.V0));
                    c.V1 = mem.ReadU8(c.A0 + 0);
                    c.V0 = 0x1F;
                    mem.WriteU16(c.S0 + 0x1A, (ushort)(c.V0));
                    c.V0 = 0x198;
                    mem.WriteU16(c.S0 + 0xE, (ushort)(c.V0));
                    mem.WriteU8(c.S0 + 0x31, (byte)(c.V1));
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU16(c.V0 + 0x33FC);
                    // The y fields at +0x0A and +0x16 get A3, and those at +0x22 and +0x2E get A2.
                    mem.WriteU16(c.S0 + 0x16, (ushort)(c.A3));
                    mem.WriteU16(c.S0 + 0xA, (ushort)(c.A3));
                    mem.WriteU16(c.S0 + 0x2E, (ushort)(c.A2));
                    mem.WriteU16(c.S0 + 0x22, (ushort)(c.A2));
                    c.V0 = c.V0 - 0x20;
                    mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                    if (c.S2 == 0)
                    {
                        mem.WriteU16(c.S0 + 0x16, (ushort)(c.A3));
                        mem.WriteU16(c.S0 + 0xA, (ushort)(c.A3));
                        mem.WriteU16(c.S0 + 0x2E, (ushort)(c.A2));
                        mem.WriteU16(c.S0 + 0x22, (ushort)(c.A2));
                    }
                    // +0x32 starts at 6 for every primitive. Its bit 0x8 is the hide bit that the
                    // drawing loop tests and that later states set or clear.
                    c.V0 = 6;
                    mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                    c.V0 = 2;
                    // Each of the four byte triples (+0x4..6, +0x10..12, +0x1C..1E, +0x28..2A)
                    // starts at 0x7F. Drawing later overwrites some of them from the angle.
                    mem.WriteU8(c.S0 + 0x5, (byte)(c.A1));
                    mem.WriteU8(c.S0 + 0x6, (byte)(c.A1));
                    mem.WriteU8(c.S0 + 0x4, (byte)(c.A1));
                    mem.WriteU8(c.S0 + 0x11, (byte)(c.A1));
                    mem.WriteU8(c.S0 + 0x12, (byte)(c.A1));
                    mem.WriteU8(c.S0 + 0x10, (byte)(c.A1));
                    mem.WriteU8(c.S0 + 0x1D, (byte)(c.A1));
                    mem.WriteU8(c.S0 + 0x1E, (byte)(c.A1));
                    mem.WriteU8(c.S0 + 0x1C, (byte)(c.A1));
                    mem.WriteU8(c.S0 + 0x29, (byte)(c.A1));
                    mem.WriteU8(c.S0 + 0x2A, (byte)(c.A1));
                    mem.WriteU8(c.S0 + 0x28, (byte)(c.A1));
                    // Exactly one of the primitives at positions 1 and 2 is hidden: position 2
                    // when bit 0x100 is clear, position 1 when it is set. The head stays visible.
                    if (c.S2 == c.V0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 == 0)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 0x32);
                            c.V0 = c.V0 | 0x8;
                            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                        }
                    }
                    c.V0 = 1;
                    // A0 moves to the next 8-byte entry before the position checks. T0 moves only
                    // when the walk continues, so the two stay one entry apart.
                    c.A0 = c.A0 + 8;
                    if (c.S2 == c.V0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 != 0)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 0x32);
                            c.V0 = c.V0 | 0x8;
                            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                        }
                    }
                    c.S2 = c.S2 + 1;
                    c.S0 = mem.ReadU32(c.S0 + 0);
                    if (c.S0 == 0) break;
                    c.T0 = c.T0 + 8;
                }
                c.T0 = c.T0 + 8;
            }
            // func_801A7D08 is given the entity. A zero result sets the angle to 0xC00 and hides
            // the first three primitives. A non-zero result makes the 0x642 call and sets the
            // angle to 0x1000 or 0x800.
            c.A0 = c.S1;
            c.RA = 0x801A802C;
            func_801A7D08(c, m);
            if (c.V0 == 0)
            {
                c.V0 = 0xC00;
                goto L_BO1_EntityRedDoor_50C;
            }
            c.V0 = 0xC00;
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0)
            {
                // The function pointer at 0x8003C858 is called with A0=0x642, A1=0x60, and A2=-6
                // when bit 0x100 is clear or 6 when it is set. The flag is read again after the -6
                // call, so both calls run only if that call left bit 0x100 set.
                c.A0 = 0x642;
                goto L_BO1_EntityRedDoor_4AC;
            }
            c.A0 = 0x642;
            c.A1 = 0x60;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37A8);
            c.A2 = 0xFFFFFFFA;
            c.RA = 0x801A8060;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V1 = 0x1000;
            c.V0 = c.V0 & 0x100;
            // The angle becomes 0x1000 after the -6 call and 0x800 after the 6 call.
            mem.WriteU16(c.S1 + 0x84, (ushort)(c.V1));
            if (c.V0 == 0) goto L_BO1_EntityRedDoor_4BC;
            c.A0 = 0x642;
        L_BO1_EntityRedDoor_4AC:
            c.A1 = 0x60;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37A8);
            c.A2 = 6;
            c.RA = 0x801A8090;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x800;
            mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
        L_BO1_EntityRedDoor_4BC:
            c.V0 = 4;
            mem.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
            c.V0 = 0x18;
            mem.WriteU16(c.S1 + 0x56, (ushort)(0));
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x33E4, 0);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, 0);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V0);
            goto L_BO1_EntityRedDoor_14B4;
        // Zero result from func_801A7D08: the angle becomes 0xC00 and the hide bit is set on at
        // most three primitives. The do-while stops after the third one or at the end of the
        // chain, whichever comes first. The state is not written on this path.
        L_BO1_EntityRedDoor_50C:
            c.V1 = mem.ReadU32(c.S1 + 0x64);
            mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S0 = c.V0 + c.V1;
            c.S2 = 0;
            if (c.S0 == 0) goto L_BO1_EntityRedDoor_14B4;
            c.V1 = 3;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S0 + 0x32);
                c.S2 = c.S2 + 1;
                c.V0 = c.V0 | 0x8;
                mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                if (c.S2 == c.V1) break;
                c.S0 = mem.ReadU32(c.S0 + 0);
            } while (c.S0 != 0);
            goto L_BO1_EntityRedDoor_14B4;
        L_BO1_EntityRedDoor_8128:
            c.S0 = 0x80070000;
            c.S0 = mem.ReadU16(c.S0 + 0x33EC);
            c.RA = 0x801A8138;
            BO1_GetSideToPlayer(c, m);
            if (c.S0 == c.V0)
            {
                c.V0 = 0x19;
                goto L_BO1_EntityRedDoor_14B4;
            }
            c.V0 = 0x19;
            // Next, the halfword at 0x80073404 must be 1, or 0x19 while the word at 0x8003C9A0 is
            // non-zero. Any other value leaves the state unchanged.
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x3404);
            if (c.V1 == c.V0)
            {
                c.V0 = 1;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3660);
                if (c.V0 != 0)
                {
                    c.V0 = 1;
                    goto L_BO1_EntityRedDoor_8170;
                }
            }
            c.V0 = 1;
            if (c.V1 != c.V0) goto L_BO1_EntityRedDoor_14B4;
        L_BO1_EntityRedDoor_8170:
            c.A0 = c.S1;
            c.RA = 0x801A8178;
            // func_801A7D08 must also return non-zero before anything is changed.
            func_801A7D08(c, m);
            if (c.V0 == 0) goto L_BO1_EntityRedDoor_14B4;
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0)
            {
                c.A0 = 0x642;
                goto L_BO1_EntityRedDoor_81C4;
            }
            // Same 0x642 call pattern as in setup, but here the angle at +0x84 is left as it is.
            c.A0 = 0x642;
            c.A1 = 0x60;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37A8);
            c.A2 = 0xFFFFFFFA;
            c.RA = 0x801A81AC;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            c.A0 = 0x642;
            if (c.V0 == 0) goto L_BO1_EntityRedDoor_81D8;
        L_BO1_EntityRedDoor_81C4:
            c.A1 = 0x60;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37A8);
            c.A2 = 6;
            c.RA = 0x801A81D8;
            Dispatcher.Call(c, m, c.V0);
        L_BO1_EntityRedDoor_81D8:
            c.V0 = mem.ReadU32(c.S1 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.S0 = c.V1 + c.V0;
            c.S2 = 0;
            if (c.S0 != 0)
            {
                c.A0 = 1;
                c.V1 = 2;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.S2 == c.A0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 == 0)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 0x32);
                            c.V0 = c.V0 & 0xFFF7;
                            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                        }
                    }
                    if (c.S2 == c.V1)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 != 0)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 0x32);
                            c.V0 = c.V0 & 0xFFF7;
                            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                        }
                    }
                    if (c.S2 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 0x32);
                        c.V0 = c.V0 & 0xFFF7;
                        mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                    }
                    c.S0 = mem.ReadU32(c.S0 + 0);
                    if (c.S0 == 0) break;
                    c.S2 = c.S2 + 1;
                }
                c.S2 = c.S2 + 1;
            }
            // Sets +0x56 to 0, 0x80072EF4 to 0 and 0x80072EFC to 2. The state then advances by one
            // through the shared store into +0x2C.
            c.V0 = 2;
            mem.WriteU16(c.S1 + 0x56, (ushort)(0));
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, 0);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 + 1;
            goto L_BO1_EntityRedDoor_148C;
        L_BO1_EntityRedDoor_82B4:
            c.V0 = 0x18;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, 0);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S1 + 0x84);
                c.V0 = c.V0 + 0x20;
                mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
                // The new angle is sign-extended from 16 bits before the signed compare, so the
                // compare works on the same value that was stored.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 0x1000) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 0x1000;
                    mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
                }
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84);
                c.V0 = 0x1000;
                if (c.V1 != c.V0) goto L_BO1_EntityRedDoor_14B4;
                c.V0 = mem.ReadU16(c.S1 + 0x2C);
                c.V0 = c.V0 + 1;
                goto L_BO1_EntityRedDoor_148C;
            }
            c.V0 = mem.ReadU16(c.S1 + 0x84);
            c.V0 = c.V0 - 0x20;
            mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 0x801) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0x800;
                mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
            }
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84);
            c.V0 = 0x800;
            if (c.V1 != c.V0) goto L_BO1_EntityRedDoor_14B4;
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 + 1;
            goto L_BO1_EntityRedDoor_148C;
        L_BO1_EntityRedDoor_8364:
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 0x2EFC);
            c.V0 = (uint)(((int)c.V0 < 4) ? 1 : 0);
            if (c.V0 == 0) goto L_BO1_EntityRedDoor_1CC0;
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0)
            {
                c.V0 = 0x2000;
            }
            else
            {
                c.V0 = 0x8000;
            }
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, c.V0);
            c.V0 = 3;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V0);
            goto L_BO1_EntityRedDoor_14B4;
        L_BO1_EntityRedDoor_83B0:
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0)
            {
                c.V0 = 0x8000;
            }
            else
            {
                c.V0 = 0x2000;
            }
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, c.V0);
            c.V0 = 4;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V0);
            c.A0 = c.S1;
            c.RA = 0x801A83E4;
            func_801A7D08(c, m);
            if (c.V0 != 0) goto L_BO1_EntityRedDoor_14B4;
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 + 1;
            goto L_BO1_EntityRedDoor_148C;
        L_BO1_EntityRedDoor_83F8:
            c.V0 = 4;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, 0);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S1 + 0x84);
                c.V0 = c.V0 - 0x20;
                mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 0xC01) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 0xC00;
                    goto L_BO1_EntityRedDoor_173C;
                }
                c.V0 = 0xC00;
            }
            else
            {
                c.V0 = mem.ReadU16(c.S1 + 0x84);
                c.V0 = c.V0 + 0x20;
                mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 0xC00) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 0xC00;
                    goto L_BO1_EntityRedDoor_173C;
                }
                c.V0 = 0xC00;
            }
            mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
        L_BO1_EntityRedDoor_173C:
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84);
            c.V0 = 0xC00;
            if (c.V1 != c.V0) goto L_BO1_EntityRedDoor_14B4;
            c.V0 = mem.ReadU32(c.S1 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0) goto L_BO1_EntityRedDoor_178C;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S0 + 0x32);
                c.V0 = c.V0 | 0x8;
                mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                c.S0 = mem.ReadU32(c.S0 + 0);
            } while (c.S0 != 0);
        L_BO1_EntityRedDoor_178C:
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0)
            {
                c.A0 = 0x64F;
                goto L_BO1_EntityRedDoor_1808;
            }
            c.A0 = 0x64F;
            c.A1 = 0x60;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37A8);
            c.A2 = 0xFFFFFFFA;
            c.RA = 0x801A8500;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            c.A0 = 0x64F;
            if (c.V0 == 0) goto L_BO1_EntityRedDoor_1488;
        L_BO1_EntityRedDoor_1808:
            c.A1 = 0x60;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37A8);
            c.A2 = 6;
            c.RA = 0x801A852C;
            Dispatcher.Call(c, m, c.V0);
        L_BO1_EntityRedDoor_1488:
            c.V0 = 1;
            mem.WriteU16(c.S1 + 0x56, (ushort)(c.V0));
        L_BO1_EntityRedDoor_148C:
            mem.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
        L_BO1_EntityRedDoor_14B4:
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
        L_BO1_EntityRedDoor_14B8:
            c.V0 = 1;
            // In every state except 1, the function pointers at 0x8003C820 and 0x8003C824 are
            // called with A0/A1 set to (1, 0x20) and (1, 1).
            if (c.V1 == c.V0)
            {
                c.A0 = 1;
            }
            else
            {
                c.A0 = 1;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37E0);
                c.A1 = 0x20;
                c.RA = 0x801A855C;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 1;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37DC);
                c.A1 = 1;
                c.RA = 0x801A8574;
                Dispatcher.Call(c, m, c.V0);
            }
            // S4 is the x base for the primitives: +0x02 minus the offset at +0x86, then minus 1
            // with the flag set or plus 1 with it clear.
            c.A0 = mem.ReadU16(c.S1 + 0x02);
            c.V1 = mem.ReadU16(c.S1 + 0x86);
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            c.A0 = c.A0 - c.V1;
            if (c.V0 != 0)
            {
                c.S4 = c.A0 - 1;
            }
            else
            {
                c.S4 = c.A0 + 1;
            }
            c.V0 = mem.ReadU32(c.S1 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.S0 = c.V1 + c.V0;
            // S3 is the signed angle taken from +0x84. The flag "S3 is at most 0xE00" is stored at
            // SP+0x10 and reloaded after the rcos/rsin calls rather than being kept in T1 across
            // them.
            c.V1 = mem.ReadU16(c.S1 + 0x84);
            c.S2 = 0;
            if (c.S0 != 0)
            {
                c.V0 = c.V1 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.T1 = (uint)(((int)c.S3 < 0xE01) ? 1 : 0);
                mem.WriteU32(c.SP + 0x10, c.T1);
                // FP = (angle & 0x3FF) >> 4, which lies in 0..0x3F; S6 = FP and S5 = FP + 0x3F.
                // Example: angle 0xE00 gives 0x200 >> 4 = 0x20, so S5 = 0x5F and 0x7F - FP = 0x5F.
                c.V0 = c.V1 & 0x3FF;
                c.FP = c.V0 >> 4;
                c.S6 = c.FP;
                c.S5 = c.FP + 0x3F;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Hidden primitives (bit 0x8 at +0x32) are skipped, but S2 still counts them.
                    // Position 0 below is therefore the chain head, not the first visible
                    // primitive.
                    c.V0 = mem.ReadU16(c.S0 + 0x32);
                    c.V0 = c.V0 & 0x8;
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 == 0)
                        {
                            // Flag clear, head primitive: S7 = S4 + (rcos(S3) >> 8) * 2 is the x
                            // of vertices 0 and 2. Vertices 1 and 3 go to S7 - ((rsin(S3) >> 4) *
                            // 3 >> 7). S7 stays in its register and becomes the shared edge for
                            // the later primitives in the chain.
                            if (c.S2 == 0)
                            {
                                c.V0 = 0x1000;
                                c.A0 = c.S3;
                                c.RA = 0x801A8628;
                                SoTN_main.rcos(c, m);
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.S4 + c.V0;
                                c.S7 = c.V0;
                                c.A0 = c.S3;
                                mem.WriteU16(c.S0 + 0x20, (ushort)(c.S7));
                                mem.WriteU16(c.S0 + 0x8, (ushort)(c.S7));
                                c.RA = 0x801A8648;
                                SoTN_main.rsin(c, m);
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V0 = mem.ReadU16(c.S0 + 0x8);
                                c.V1 = (uint)((int)c.V1 >> 7);
                                c.V0 = c.V0 - c.V1;
                                mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
                                mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                                // For angles above 0xF80, vertices 1 and 3 are placed at S7 + 1
                                // instead of using the rsin offset.
                                c.V0 = (uint)(((int)c.S3 < 0xF81) ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 0x8);
                                    c.V0 = c.V0 + 1;
                                    mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
                                    mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                                }
                                // The bytes at +0x0C/+0x24 and +0x18/+0x30 take 0xB1/0xB7 when the
                                // angle is at most 0xE00, and 0xB2/0xB6 otherwise.
                                c.T1 = mem.ReadU32(c.SP + 0x10);
                                if (c.T1 != 0)
                                {
                                    c.V0 = 0xB1;
                                    mem.WriteU8(c.S0 + 0x24, (byte)(c.V0));
                                    mem.WriteU8(c.S0 + 0xC, (byte)(c.V0));
                                    c.V0 = 0xB7;
                                }
                                else
                                {
                                    c.V0 = 0xB2;
                                    mem.WriteU8(c.S0 + 0x24, (byte)(c.V0));
                                    mem.WriteU8(c.S0 + 0xC, (byte)(c.V0));
                                    c.V0 = 0xB6;
                                }
                                mem.WriteU8(c.S0 + 0x30, (byte)(c.V0));
                                mem.WriteU8(c.S0 + 0x18, (byte)(c.V0));
                                // The triples at +0x10 and +0x28 get 0x3F when the angle is
                                // exactly 0x1000, and 0x7F - FP otherwise. The head's other two
                                // triples are left unchanged.
                                c.V0 = 0x1000;
                                if (c.S3 != c.V0)
                                {
                                    c.V0 = 0x7F;
                                    goto L_BO1_EntityRedDoor_AF8;
                                }
                                c.V0 = 0x7F;
                                c.V0 = 0x3F;
                                goto L_BO1_EntityRedDoor_AFC;
                            }
                            // Flag clear, later primitives: vertices 0 and 2 go to S4, and
                            // vertices 1 and 3 go to the head's S7. The triples at +0x4 and +0x1C
                            // get 0x3F when the angle is exactly 0x1000, and FP otherwise.
                            c.V0 = 0x1000;
                            mem.WriteU16(c.S0 + 0x20, (ushort)(c.S4));
                            mem.WriteU16(c.S0 + 0x8, (ushort)(c.S4));
                            mem.WriteU16(c.S0 + 0x2C, (ushort)(c.S7));
                            mem.WriteU16(c.S0 + 0x14, (ushort)(c.S7));
                            if (c.S3 == c.V0)
                            {
                                c.V0 = 0x3F;
                                goto L_BO1_EntityRedDoor_AAC;
                            }
                            mem.WriteU8(c.S0 + 0x5, (byte)(c.S6));
                            mem.WriteU8(c.S0 + 0x6, (byte)(c.S6));
                            mem.WriteU8(c.S0 + 0x4, (byte)(c.S6));
                            mem.WriteU8(c.S0 + 0x1D, (byte)(c.S6));
                            mem.WriteU8(c.S0 + 0x1E, (byte)(c.S6));
                            mem.WriteU8(c.S0 + 0x1C, (byte)(c.S6));
                            goto L_BO1_EntityRedDoor_1B74;
                        }
                        // Flag set: the same construction mirrored. For the head, rcos places
                        // vertices 1 and 3 at S7, and the rsin term is added to give vertices 0
                        // and 2. Below 0x880, vertices 0 and 2 become S7 - 1 instead.
                        if (c.S2 != 0)
                        {
                            c.V0 = c.S7 - 1;
                            goto L_BO1_EntityRedDoor_1868;
                        }
                        c.V0 = c.S7 - 1;
                        c.A0 = c.S3;
                        c.RA = 0x801A871C;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.S4 + c.V0;
                        c.S7 = c.V0;
                        c.A0 = c.S3;
                        mem.WriteU16(c.S0 + 0x2C, (ushort)(c.S7));
                        mem.WriteU16(c.S0 + 0x14, (ushort)(c.S7));
                        c.RA = 0x801A873C;
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = mem.ReadU16(c.S0 + 0x14);
                        c.V1 = (uint)((int)c.V1 >> 7);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.S0 + 0x20, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                        c.V0 = (uint)(((int)c.S3 < 0x880) ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 0x14);
                            c.V0 = c.V0 - 1;
                            mem.WriteU16(c.S0 + 0x20, (ushort)(c.V0));
                            mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                        }
                        // Bytes get 0xB2/0xB6 below 0xA00 and 0xB1/0xB7 above 0xA00. At exactly
                        // 0xA00 neither store runs, so the bytes keep their previous values.
                        c.V0 = (uint)(((int)c.S3 < 0xA00) ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = 0xB2;
                            mem.WriteU8(c.S0 + 0x24, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 0xC, (byte)(c.V0));
                            c.V0 = 0xB6;
                            mem.WriteU8(c.S0 + 0x30, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 0x18, (byte)(c.V0));
                        }
                        c.V0 = (uint)(((int)c.S3 < 0xA01) ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = 0xB1;
                            mem.WriteU8(c.S0 + 0x24, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 0xC, (byte)(c.V0));
                            c.V0 = 0xB7;
                            mem.WriteU8(c.S0 + 0x30, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 0x18, (byte)(c.V0));
                        }
                        // The head's triples at +0x4 and +0x1C get 0x7F when the angle is exactly
                        // 0x800, and FP + 0x3F (S5) otherwise.
                        c.V0 = 0x800;
                        if (c.S3 != c.V0)
                        {
                            c.V0 = 0x7F;
                            goto L_BO1_EntityRedDoor_1B50;
                        }
                        c.V0 = 0x7F;
                    L_BO1_EntityRedDoor_AAC:
                        mem.WriteU8(c.S0 + 0x5, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x6, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x4, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x1D, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x1E, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x1C, (byte)(c.V0));
                        goto L_BO1_EntityRedDoor_1B74;
                    L_BO1_EntityRedDoor_1B50:
                        mem.WriteU8(c.S0 + 0x5, (byte)(c.S5));
                        mem.WriteU8(c.S0 + 0x6, (byte)(c.S5));
                        mem.WriteU8(c.S0 + 0x4, (byte)(c.S5));
                        mem.WriteU8(c.S0 + 0x1D, (byte)(c.S5));
                        mem.WriteU8(c.S0 + 0x1E, (byte)(c.S5));
                        mem.WriteU8(c.S0 + 0x1C, (byte)(c.S5));
                        goto L_BO1_EntityRedDoor_1B74;
                    L_BO1_EntityRedDoor_1868:
                        mem.WriteU16(c.S0 + 0x20, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                        c.V0 = 0x800;
                        mem.WriteU16(c.S0 + 0x2C, (ushort)(c.S4));
                        mem.WriteU16(c.S0 + 0x14, (ushort)(c.S4));
                        if (c.S3 == c.V0)
                        {
                            c.V0 = 0x3F;
                            goto L_BO1_EntityRedDoor_AFC;
                        }
                        c.V0 = 0x3F;
                    L_BO1_EntityRedDoor_AF8:
                        c.V0 = c.V0 - c.FP;
                    L_BO1_EntityRedDoor_AFC:
                        mem.WriteU8(c.S0 + 0x11, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x12, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x10, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x29, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x2A, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x28, (byte)(c.V0));
                    }
                L_BO1_EntityRedDoor_1B74:
                    c.S0 = mem.ReadU32(c.S0 + 0);
                    if (c.S0 == 0) break;
                    c.S2 = c.S2 + 1;
                }
                c.S2 = c.S2 + 1;
            }
            // The map loop reads a 16-byte row at 0x80180B64 + (low byte of +0x30) * 16. When
            // +0x56 is non-zero it uses the row's first four halfwords; otherwise it uses the four
            // starting 8 bytes in.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x56);
            c.A0 = mem.ReadU8(c.S1 + 0x30);
            c.S2 = 0;
            if (c.V0 != 0)
            {
                c.A3 = 0x80070000;
                c.A3 = c.A3 + 0x308E;
                c.V1 = 0x80180000;
                c.V1 = c.V1 + 0xB64;
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                c.A1 = 0xFFFFFFE8;
                // Four iterations, with A1 = -0x18, -0x08, 0x08, 0x18 as y offsets from +0x06. The
                // row is y + A1 + the halfword at 0x80073092, truncated to 16 bits, sign-extended
                // and shifted right by 4. The column is built the same way from x + the halfword
                // at 0x8007308E. Example: y = 0x80, A1 = -0x18 and an offset of 0 give 0x68 >> 4 =
                // row 6.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 0x6);
                    c.V1 = mem.ReadU16(c.A3 + 0x4);
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 16;
                    c.V1 = mem.ReadU32(c.A3 + 0x16);
                    c.V0 = (uint)((int)c.V0 >> 20);
                    {
                        // Signed 32x32 multiply of the row by the stride word at 0x800730A4. Only
                        // LO is used afterwards.
                        long _r = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)_r;
                        c.HI = (uint)(_r >> 32);
                    }
                    c.A0 = mem.ReadU16(c.A2 + 0x0);
                    c.A2 = c.A2 + 2;
                    c.S2 = c.S2 + 1;
                    c.S4 = mem.ReadU16(c.S1 + 0x2);
                    c.V1 = mem.ReadU16(c.A3 + 0x0);
                    c.V1 = c.S4 + c.V1;
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V1 + c.V0;
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 + 0x3084);
                    c.V0 = c.V0 << 1;
                    // The target address is the word at 0x80073084 + 2 * (column + (row * stride)
                    // * 16), and one halfword from the table row is written there.
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.V0 + 0x0, (ushort)(c.A0));
                    c.V0 = (uint)(((int)c.S2 < 4) ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.A1 = c.A1 + 0x10;
                }
                c.A1 = c.A1 + 0x10;
                goto L_BO1_EntityRedDoor_1CC0;
            }
            // Same loop as above, reading the halfwords 8 bytes further into the table row.
            c.A3 = 0x80070000;
            c.A3 = c.A3 + 0x308E;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0xB64;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 0xFFFFFFE8;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S1 + 0x6);
                c.V1 = mem.ReadU16(c.A3 + 0x4);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = mem.ReadU32(c.A3 + 0x16);
                c.V0 = (uint)((int)c.V0 >> 20);
                {
                    long _r = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)_r;
                    c.HI = (uint)(_r >> 32);
                }
                c.A0 = mem.ReadU16(c.A2 + 0x8);
                c.A2 = c.A2 + 2;
                c.S2 = c.S2 + 1;
                c.S4 = mem.ReadU16(c.S1 + 0x2);
                c.V1 = mem.ReadU16(c.A3 + 0x0);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 + 0x3084);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.V0 + 0x0, (ushort)(c.A0));
                c.V0 = (uint)(((int)c.S2 < 4) ? 1 : 0);
                if (c.V0 == 0) break;
                c.A1 = c.A1 + 0x10;
            }
            c.A1 = c.A1 + 0x10;
        L_BO1_EntityRedDoor_1CC0:
            c.RA = mem.ReadU32(c.SP + 0x3C);
            c.FP = mem.ReadU32(c.SP + 0x38);
            c.S7 = mem.ReadU32(c.SP + 0x34);
            c.S6 = mem.ReadU32(c.SP + 0x30);
            c.S5 = mem.ReadU32(c.SP + 0x2C);
            c.S4 = mem.ReadU32(c.SP + 0x28);
            c.S3 = mem.ReadU32(c.SP + 0x24);
            c.S2 = mem.ReadU32(c.SP + 0x20);
            c.S1 = mem.ReadU32(c.SP + 0x1C);
            c.S0 = mem.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x40;
        }
    }
}
