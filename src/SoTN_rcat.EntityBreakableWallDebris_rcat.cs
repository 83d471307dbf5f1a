/*
 * Three entity update routines, each taking an entity pointer in c.A0 and branching on the state
 * halfword at entity +0x2C. All state lives in the shared CpuContext registers and in emulated
 * memory reached through PSMemory. Each routine saves the callee-saved registers and RA on the
 * emulated stack at entry and restores them on its common exit. The debris and particle routines
 * obtain an element block through a function pointer, store its index at entity +0x64 and its
 * address at +0x7C, and update those elements on later calls. The third routine picks a handler
 * from an address table, spawns child entities, and on its common exit copies one six-halfword row
 * into a shared array.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled
{
    public static partial class SoTN_rcat
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBreakableWallDebris_rcat(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The 0x50-byte frame holds S0–S3 and RA; they are restored at L2, so every path ends
            // at L2 or at L1, which falls into it.
            c.SP = c.SP - 0x50;
            a.WriteU32(c.SP + 0x3C, c.S1);
            // S1 keeps the entity pointer for the whole routine, because A0 is reused as an
            // argument for every call.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 0x48, c.RA);
            a.WriteU32(c.SP + 0x44, c.S3);
            a.WriteU32(c.SP + 0x40, c.S2);
            a.WriteU32(c.SP + 0x38, c.S0);
            // State 1 continues after this if/else, 0 runs the setup block, 2 jumps to L0, and any
            // other value goes straight to L2. The value is unsigned, so the "below 2 but nonzero"
            // exit can never be taken.
            c.V1 = a.ReadU16(c.S1 + 0x2C);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                // State 1 leaves the if here and continues at the MoveEntity call below.
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0L)
                {
                    if (c.V1 != 0L)
                    {
                        goto L2;
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 != c.V0)
                    {
                        goto L2;
                    }

                    goto L0;
                }

                // State 0 setup: initialise from the data at 0x80180FC4, then request a block from
                // the pointer stored at 0x8003C7B8, passing 4 and 3.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xFC4;
                c.RA = 0x801B2C00;
                InitializeEntity_rcat(c, m);
                c.A0 = 4;
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 0x3848);
                c.A1 = 3;
                c.RA = 0x801B2C18;
                Dispatcher.Call(c, m, c.V0);
                // The result is sign-extended from 16 bits. A value of -1 means no block was
                // given, and the entity is destroyed via L1.
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A1 == c.V0)
                {
                    c.V0 = c.A1 << 1;
                    goto L1;
                }

                // Computes A1*0x34 with shifts: ((A1*2+A1)*4+A1)*4 = 52*A1. For example, index 3
                // gives 0x9C, so S0 = 0x80086FEC + 0x9C = 0x80087088.
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.A0 = c.S0;
                // The index goes to +0x64 and the element address to +0x7C, which states 1 and 2
                // read back. Bit 0x800000 is set in the flag word at +0x34.
                c.V0 = a.ReadU32(c.S1 + 0x34);
                c.V1 = 0x800000;
                a.WriteU32(c.S1 + 0x64, c.A1);
                a.WriteU32(c.S1 + 0x7C, c.S0);
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S1 + 0x34, c.V0);
                c.RA = 0x801B2C68;
                UnkPolyFunc2_rcat(c, m);
                // After UnkPolyFunc2 runs on the element, its halfwords at +0x1A and +0xE get the
                // fixed values 0xB and 0x5C.
                c.V0 = 0xB;
                a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                c.V0 = 0x5C;
                a.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                // Two bytes per value of entity halfword +0x30 are read from the table at
                // 0x80181408. They give a base pair, and the four byte pairs at +0xC, +0x18, +0x24
                // and +0x30 span a 0xF-wide square. For example, bytes 0x20,0x40 give (0x20,0x4F),
                // (0x2F,0x4F), (0x20,0x40) and (0x2F,0x40).
                c.V0 = a.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU8(c.At + 0x1408);
                c.V1 = c.V0 + 0xF;
                a.WriteU8(c.S0 + 0x24, (byte)c.V0);
                a.WriteU8(c.S0 + 0xC, (byte)c.V0);
                a.WriteU8(c.S0 + 0x30, (byte)c.V1);
                a.WriteU8(c.S0 + 0x18, (byte)c.V1);
                c.V0 = a.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU8(c.At + 0x1409);
                c.V1 = c.V0 + 0xF;
                a.WriteU8(c.S0 + 0x19, (byte)c.V1);
                a.WriteU8(c.S0 + 0xD, (byte)c.V1);
                // The element's first word is a pointer. Its target gets the entity halfwords +0x2
                // and +0x6 at +0x14 and +0xA, 0x10 at +0x1C and +0x1E, and byte 0x80 at +0x2A.
                c.V1 = a.ReadU32(c.S0);
                a.WriteU8(c.S0 + 0x31, (byte)c.V0);
                a.WriteU8(c.S0 + 0x25, (byte)c.V0);
                c.V0 = a.ReadU16(c.S1 + 0x2);
                a.WriteU16(c.V1 + 0x14, (ushort)c.V0);
                c.V1 = a.ReadU32(c.S0);
                c.V0 = a.ReadU16(c.S1 + 0x6);
                a.WriteU16(c.V1 + 0xA, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S0);
                c.V1 = 0x10;
                a.WriteU16(c.V0 + 0x1C, (ushort)c.V1);
                c.V0 = a.ReadU32(c.S0);
                a.WriteU16(c.V0 + 0x1E, (ushort)c.V1);
                c.V1 = a.ReadU32(c.S0);
                c.V0 = 0x80;
                a.WriteU8(c.V1 + 0x2A, (byte)c.V0);
                // On the element itself: entity +0x24 is copied to +0x26, and +0x32 is cleared.
                c.V0 = a.ReadU16(c.S1 + 0x24);
                a.WriteU16(c.S0 + 0x32, (ushort)0);
                a.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                // Two dereferences reach the record two links from the element, which gets 0x15E
                // at +0xE and 0x11 at +0x32. The state halfword is not written on this path.
                c.S0 = a.ReadU32(c.S0);
                c.S0 = a.ReadU32(c.S0);
                c.V0 = 0x15E;
                a.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                c.V0 = 0x11;
                a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                goto L2;
            }

            // State 1: move the entity, then add 0x2000 to its word at +0xC on every call.
            c.RA = 0x801B2D50;
            MoveEntity_rcat(c, m);
            c.S0 = a.ReadU32(c.S1 + 0x7C);
            c.V1 = a.ReadU16(c.S1 + 0x2);
            c.V0 = a.ReadU32(c.S1 + 0xC);
            // S3 and S2 keep the entity halfwords +0x2 and +0x6 across the calls below. They are
            // written into the linked record now and passed as arguments later.
            c.S3 = c.V1;
            c.V0 = c.V0 + 0x2000;
            a.WriteU32(c.S1 + 0xC, c.V0);
            c.V0 = a.ReadU32(c.S0);
            c.A0 = c.S0;
            a.WriteU16(c.V0 + 0x14, (ushort)c.S3);
            c.V0 = a.ReadU16(c.S1 + 0x6);
            c.V1 = a.ReadU32(c.S0);
            c.S2 = c.V0;
            a.WriteU16(c.V1 + 0xA, (ushort)c.S2);
            c.RA = 0x801B2D88;
            Dispatcher.Call(c, m, 0x801C2954);
            // A3 walks the element and A2 walks the record two links away. T0 saves that record's
            // first word, because the copy overwrites it.
            c.V0 = c.S0;
            c.S0 = a.ReadU32(c.S0);
            c.A3 = c.V0;
            c.S0 = a.ReadU32(c.S0);
            c.T1 = c.A3 + 0x30;
            c.A2 = c.S0;
            c.T0 = a.ReadU32(c.S0);
            // Copies 0x30 bytes in 16-byte steps, stopping when A3 reaches element+0x30. The lines
            // after the loop copy one more word, making 0x34 bytes, the element stride.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.A3);
                c.V1 = a.ReadU32(c.A3 + 0x4);
                c.A0 = a.ReadU32(c.A3 + 0x8);
                c.A1 = a.ReadU32(c.A3 + 0xC);
                a.WriteU32(c.A2, c.V0);
                a.WriteU32(c.A2 + 0x4, c.V1);
                a.WriteU32(c.A2 + 0x8, c.A0);
                a.WriteU32(c.A2 + 0xC, c.A1);
                c.A3 = c.A3 + 0x10;
                if (c.A3 == c.T1)
                {
                    break;
                }

                c.A2 = c.A2 + 0x10;
            }

            c.A2 = c.A2 + 0x10;
            c.V0 = a.ReadU32(c.A3);
            a.WriteU32(c.A2, c.V0);
            // Arguments for the pointer at 0x8003C7BC: A0 is entity +0x2 sign-extended, A1 is
            // entity +0x6 plus 2 sign-extended, A2 is a result buffer at SP+0x10, and A3 is 0.
            c.A0 = c.S3 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.S2 + 2;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            // The copy is patched. Its first word is restored from T0, and +0xE and +0x32 get
            // 0x15E and 0x11 as in setup. Halfwords +0xA, +0x16, +0x22 and +0x2E drop by 2, and
            // +0x26 drops by 1.
            c.V0 = 0x15E;
            a.WriteU16(c.S0 + 0xE, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0xA);
            c.V1 = 0x11;
            a.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 + 0x22);
            c.A2 = c.SP + 0x10;
            a.WriteU32(c.S0, c.T0);
            c.V0 = c.V0 - 2;
            a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x16);
            c.V1 = c.V1 - 2;
            a.WriteU16(c.S0 + 0x22, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 + 0x26);
            c.V0 = c.V0 - 2;
            a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x2E);
            c.V1 = c.V1 - 1;
            a.WriteU16(c.S0 + 0x26, (ushort)c.V1);
            c.V0 = c.V0 - 2;
            a.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x3844);
            c.A3 = 0;
            c.RA = 0x801B2E58;
            Dispatcher.Call(c, m, c.V0);
            // A zero buffer word leaves the state unchanged. A nonzero word sets +0xC to
            // 0xFFFE0000|0x4000 = 0xFFFE4000 (-0x1C000 as signed) and advances the state from 1 to
            // 2.
            c.V0 = a.ReadU32(c.SP + 0x10);
            if (c.V0 == 0L)
            {
                c.V1 = 0xFFFE0000;
                goto L2;
            }

            c.V1 = 0xFFFE0000;
            c.V0 = a.ReadU16(c.S1 + 0x2C);
            c.V1 = c.V1 | 0x4000;
            a.WriteU32(c.S1 + 0xC, c.V1);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            goto L2;
            L0: ;
            // State 2 repeats state 1's movement, +0xC increase, record update and 0x801C2954
            // call.
            c.RA = 0x801B2E88;
            MoveEntity_rcat(c, m);
            c.S0 = a.ReadU32(c.S1 + 0x7C);
            c.V1 = a.ReadU16(c.S1 + 0x2);
            c.V0 = a.ReadU32(c.S1 + 0xC);
            c.S3 = c.V1;
            c.V0 = c.V0 + 0x2000;
            a.WriteU32(c.S1 + 0xC, c.V0);
            c.V0 = a.ReadU32(c.S0);
            c.A0 = c.S0;
            a.WriteU16(c.V0 + 0x14, (ushort)c.S3);
            c.V0 = a.ReadU16(c.S1 + 0x6);
            c.V1 = a.ReadU32(c.S0);
            c.S2 = c.V0;
            a.WriteU16(c.V1 + 0xA, (ushort)c.S2);
            c.RA = 0x801B2EC0;
            Dispatcher.Call(c, m, 0x801C2954);
            // The linked record's halfword +0x1A then moves by 0x10: down when entity +0x30 is 0
            // or 1, up when it is 2 or more.
            c.V0 = a.ReadU16(c.S1 + 0x30);
            c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
            if (c.V0 == 0L)
            {
                c.V1 = a.ReadU32(c.S0);
                c.V0 = a.ReadU16(c.V1 + 0x1A);
                c.V0 = c.V0 + 0x10;
            }
            else
            {
                c.V1 = a.ReadU32(c.S0);
                c.V0 = a.ReadU16(c.V1 + 0x1A);
                c.V0 = c.V0 - 0x10;
            }

            a.WriteU16(c.V1 + 0x1A, (ushort)c.V0);
            // S2 is raised by 2 here, so the query below receives entity +0x6 plus 2, just as in
            // state 1.
            c.S2 = c.S2 + 2;
            // This is the same 0x34-byte copy into the record two links away, with the same patch
            // as in state 1.
            c.V0 = c.S0;
            c.S0 = a.ReadU32(c.S0);
            c.A3 = c.V0;
            c.S0 = a.ReadU32(c.S0);
            c.T1 = c.A3 + 0x30;
            c.A2 = c.S0;
            c.T0 = a.ReadU32(c.S0);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.A3);
                c.V1 = a.ReadU32(c.A3 + 0x4);
                c.A0 = a.ReadU32(c.A3 + 0x8);
                c.A1 = a.ReadU32(c.A3 + 0xC);
                a.WriteU32(c.A2, c.V0);
                a.WriteU32(c.A2 + 0x4, c.V1);
                a.WriteU32(c.A2 + 0x8, c.A0);
                a.WriteU32(c.A2 + 0xC, c.A1);
                c.A3 = c.A3 + 0x10;
                if (c.A3 == c.T1)
                {
                    break;
                }

                c.A2 = c.A2 + 0x10;
            }

            c.A2 = c.A2 + 0x10;
            c.V0 = a.ReadU32(c.A3);
            a.WriteU32(c.A2, c.V0);
            c.A0 = c.S3 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.S2 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = 0x15E;
            a.WriteU16(c.S0 + 0xE, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0xA);
            c.V1 = 0x11;
            a.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 + 0x22);
            c.A2 = c.SP + 0x10;
            a.WriteU32(c.S0, c.T0);
            c.V0 = c.V0 - 2;
            a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x16);
            c.V1 = c.V1 - 2;
            a.WriteU16(c.S0 + 0x22, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 + 0x26);
            c.V0 = c.V0 - 2;
            a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x2E);
            c.V1 = c.V1 - 1;
            a.WriteU16(c.S0 + 0x26, (ushort)c.V1);
            c.V0 = c.V0 - 2;
            a.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x3844);
            c.A3 = 0;
            c.RA = 0x801B2FD0;
            Dispatcher.Call(c, m, c.V0);
            // A zero buffer word returns. Otherwise one child is allocated from the range
            // 0x8007D858..0x8007EFD8 (0x80080000-0x27A8, plus 0x1780).
            c.V0 = a.ReadU32(c.SP + 0x10);
            if (c.V0 == 0L)
            {
                goto L2;
            }

            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801B2FF0;
            AllocEntity_rcat(c, m);
            c.S0 = c.V0;
            // A null slot skips the child. Either way, the entity is destroyed at L1.
            if (c.S0 == 0L)
            {
                c.A0 = 6;
            }
            else
            {
                c.A0 = 6;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801B3008;
                // The child is built from this entity with first argument 6, then its halfword
                // +0x30 is set to 0x10.
                CreateEntityFromEntity_rcat(c, m);
                c.V0 = 0x10;
                a.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            }

            // L1 is also reached from setup when no element block was given.
            L1: ;
            c.A0 = c.S1;
            c.RA = 0x801B3018;
            DestroyEntity_rcat(c, m);
            // Common exit: restore RA and S0–S3 and release the frame.
            L2: ;
            c.RA = a.ReadU32(c.SP + 0x48);
            c.S3 = a.ReadU32(c.SP + 0x44);
            c.S2 = a.ReadU32(c.SP + 0x40);
            c.S1 = a.ReadU32(c.SP + 0x3C);
            c.S0 = a.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x50;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBreakableWallParticles_rcat(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The 0x18-byte frame saves S0 and RA, and S0 holds the entity.
            c.SP = c.SP - 0x18;
            a.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 0x14, c.RA);
            // State 0 runs setup, state 1 jumps to L0, and any other state returns through L1.
            c.V1 = a.ReadU16(c.S0 + 0x2C);
            if (c.V1 == 0L)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 != c.V0)
                {
                    goto L1;
                }

                goto L0;
            }

            // Setup uses the same init data as the debris and sets bits 0xC0000000 at +0x34. It
            // loads two words from the table at 0x80181410, 8 bytes per value of +0x30, into +0x8
            // and +0xC. For example, value 2 reads 0x80181420 and 0x80181424.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xFC4;
            c.RA = 0x801B3078;
            InitializeEntity_rcat(c, m);
            c.A0 = 0xC0000000;
            c.V0 = a.ReadU32(c.S0 + 0x34);
            c.V1 = a.ReadU16(c.S0 + 0x30);
            c.V0 = c.V0 | c.A0;
            c.V1 = c.V1 << 3;
            a.WriteU32(c.S0 + 0x34, c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x30);
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V1 = a.ReadU32(c.At + 0x1410);
            c.V0 = c.V0 << 3;
            a.WriteU32(c.S0 + 0x8, c.V1);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 0x1414);
            c.A1 = 8;
            a.WriteU32(c.S0 + 0xC, c.V0);
            // Requests a block from the pointer at 0x8003C7E0 with 0x11 and 8. A sign-extended -1
            // falls through to the DestroyEntity call below.
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x3820);
            c.A0 = 0x11;
            c.RA = 0x801B30D0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // Uses the same 52*index address at 0x80086FEC and the same +0x64, +0x7C and +0x34
                // bookkeeping as the debris routine.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.A1 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S0 + 0x34);
                c.V1 = 0x800000;
                a.WriteU32(c.S0 + 0x64, c.A0);
                a.WriteU32(c.S0 + 0x7C, c.A1);
                c.V0 = c.V0 | c.V1;
                if (c.A1 == 0L)
                {
                    a.WriteU32(c.S0 + 0x34, c.V0);
                    goto L1;
                }

                a.WriteU32(c.S0 + 0x34, c.V0);
                // Follows the chain through each element's first word until a null link. Each
                // element gets bytes 1, 2, 0x40, 0x90 and 0x70, the entity halfwords +0x2 and +0x6
                // at +0x8 and +0xA, zeroed words at +0x10 and +0x14, and entity +0x24 at +0x26.
                c.T1 = 1;
                c.T0 = 2;
                c.A3 = 0x40;
                c.A2 = 0x90;
                c.A0 = 0x70;
                c.V1 = 0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    a.WriteU8(c.A1 + 0xC, (byte)c.T1);
                    a.WriteU8(c.A1 + 0xD, (byte)c.T0);
                    c.V0 = a.ReadU16(c.S0 + 0x2);
                    a.WriteU16(c.A1 + 0x8, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 0x6);
                    a.WriteU8(c.A1 + 0x4, (byte)c.A3);
                    a.WriteU8(c.A1 + 0x5, (byte)c.A2);
                    a.WriteU8(c.A1 + 0x6, (byte)c.A0);
                    a.WriteU16(c.A1 + 0xA, (ushort)c.V0);
                    // V1 grows by 8 per element, so element n reads its +0x1C and +0x20 words from
                    // 0x80181430+8n and 0x80181434+8n. The third element (n=2) uses 0x80181440 and
                    // 0x80181444.
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    c.V0 = a.ReadU32(c.At + 0x1430);
                    a.WriteU32(c.A1 + 0x1C, c.V0);
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    c.V0 = a.ReadU32(c.At + 0x1434);
                    a.WriteU32(c.A1 + 0x10, 0);
                    a.WriteU32(c.A1 + 0x14, 0);
                    a.WriteU32(c.A1 + 0x20, c.V0);
                    c.V0 = a.ReadU16(c.S0 + 0x24);
                    a.WriteU16(c.A1 + 0x32, (ushort)0);
                    a.WriteU16(c.A1 + 0x26, (ushort)c.V0);
                    c.A1 = a.ReadU32(c.A1);
                    if (c.A1 == 0L)
                    {
                        break;
                    }

                    c.V1 = c.V1 + 8;
                }

                c.V1 = c.V1 + 8;
                goto L1;
            }

            c.A0 = c.S0;
            c.RA = 0x801B31B4;
            DestroyEntity_rcat(c, m);
            goto L1;
            // State 1: move the entity, add 0x1000 to its +0xC word, then advance every chained
            // element.
            L0: ;
            c.RA = 0x801B31C4;
            MoveEntity_rcat(c, m);
            // The entity halfwords +0x2 and +0x6 are read once and serve as the origin for every
            // element.
            c.V0 = a.ReadU32(c.S0 + 0xC);
            c.A1 = a.ReadU32(c.S0 + 0x7C);
            c.A3 = a.ReadU16(c.S0 + 0x2);
            c.A2 = a.ReadU16(c.S0 + 0x6);
            c.V0 = c.V0 + 0x1000;
            if (c.A1 == 0L)
            {
                a.WriteU32(c.S0 + 0xC, c.V0);
            }
            else
            {
                a.WriteU32(c.S0 + 0xC, c.V0);
                // Per element, +0x10 grows by +0x1C, and +0x14 grows by the old +0x20. Then +0x20
                // grows by 0x1000. For example, +0x20 = 0xFFFE0000 adds 0xFFFE0000 to +0x14, then
                // becomes 0xFFFE1000. Halfwords +0x12 and +0x16 are added to the origin and stored
                // at +0x8 and +0xA.
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU32(c.A1 + 0x10);
                    c.V1 = a.ReadU32(c.A1 + 0x1C);
                    c.A0 = a.ReadU32(c.A1 + 0x20);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU32(c.A1 + 0x10, c.V0);
                    c.V0 = a.ReadU32(c.A1 + 0x14);
                    c.V1 = a.ReadU32(c.A1 + 0x20);
                    c.V0 = c.V0 + c.A0;
                    a.WriteU32(c.A1 + 0x14, c.V0);
                    c.V0 = a.ReadU16(c.A1 + 0x12);
                    c.V1 = c.V1 + 0x1000;
                    a.WriteU32(c.A1 + 0x20, c.V1);
                    c.V1 = a.ReadU16(c.A1 + 0x16);
                    c.V0 = c.A3 + c.V0;
                    c.V1 = c.A2 + c.V1;
                    a.WriteU16(c.A1 + 0x8, (ushort)c.V0);
                    a.WriteU16(c.A1 + 0xA, (ushort)c.V1);
                    c.A1 = a.ReadU32(c.A1);
                } while (c.A1 != 0L);
            }

            L1: ;
            c.RA = a.ReadU32(c.SP + 0x14);
            c.S0 = a.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801B3248(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The 0x30-byte frame saves S0–S3 and RA. S1 holds the entity, and S2 and S3 serve the
            // spawn loop.
            c.SP = c.SP - 0x30;
            a.WriteU32(c.SP + 0x1C, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 0x28, c.RA);
            a.WriteU32(c.SP + 0x24, c.S3);
            a.WriteU32(c.SP + 0x20, c.S2);
            a.WriteU32(c.SP + 0x18, c.S0);
            // States 0–4 index a word table at 0x801AF620 (0x801B0000-0x9E0). The word fetched is
            // matched against five handler addresses to pick a label. A state of 5 or more goes
            // straight to L6.
            c.V1 = a.ReadU16(c.S1 + 0x2C);
            c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0L)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 0x9E0);
                uint switchValue = c.V0;
                if (switchValue <= 0x801B332C)
                {
                    if (switchValue == 0x801B3290)
                    {
                        goto L0;
                    }

                    if (switchValue == 0x801B332C)
                    {
                        goto L1;
                    }
                }
                else
                {
                    if (switchValue == 0x801B3400)
                    {
                        goto L2;
                    }

                    if (switchValue == 0x801B3414)
                    {
                        goto L3;
                    }

                    if (switchValue == 0x801B344C)
                    {
                        goto L5;
                    }
                }

                // A table word matching none of the labels is called through the dispatcher, and
                // the method returns right after.
                Dispatcher.Call(c, m, c.V0);
                return;
                L0: ;
                // Handler 0x801B3290 initialises from 0x80181018, then sets +0x56 to 4 and +0x24
                // to 0xA8. If the flag byte at 0x8003BE34 is set, it clears +0x56, sets the state
                // to 4 and jumps to L6.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1018;
                c.RA = 0x801B32A0;
                InitializeEntity_rcat(c, m);
                c.V1 = 4;
                c.V0 = 0xA8;
                a.WriteU16(c.S1 + 0x56, (ushort)c.V1);
                a.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                c.V0 = 0x80040000;
                c.V0 = a.ReadU8(c.V0 - 0x41CC);
                if (c.V0 == 0L)
                {
                    c.A0 = 0x2F;
                }
                else
                {
                    c.A0 = 0x2F;
                    a.WriteU16(c.S1 + 0x56, (ushort)0);
                    a.WriteU16(c.S1 + 0x2C, (ushort)c.V1);
                    goto L6;
                }

                // Otherwise two children are built in place in the slots at +0xBC and +0x178 with
                // 0x2F. The first gets 1 at its +0x30 (+0xEC) and shifts of -0x10 and -0x20 on
                // +0x2 and +0x6. The second gets 2 and shifts of -0x10 and -0x40.
                c.A1 = c.S1;
                c.A2 = c.S1 + 0xBC;
                c.RA = 0x801B32DC;
                CreateEntityFromEntity_rcat(c, m);
                c.A0 = 0x2F;
                c.A1 = c.S1;
                c.A2 = c.S1 + 0x178;
                c.V0 = 1;
                a.WriteU16(c.S1 + 0xEC, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 0xBE);
                c.V1 = a.ReadU16(c.S1 + 0xC2);
                c.V0 = c.V0 - 0x10;
                c.V1 = c.V1 - 0x20;
                a.WriteU16(c.S1 + 0xBE, (ushort)c.V0);
                a.WriteU16(c.S1 + 0xC2, (ushort)c.V1);
                c.RA = 0x801B330C;
                CreateEntityFromEntity_rcat(c, m);
                c.V0 = 2;
                a.WriteU16(c.S1 + 0x1A8, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 0x17A);
                c.V1 = a.ReadU16(c.S1 + 0x17E);
                c.V0 = c.V0 - 0x10;
                c.V1 = c.V1 - 0x40;
                a.WriteU16(c.S1 + 0x17A, (ushort)c.V0);
                a.WriteU16(c.S1 + 0x17E, (ushort)c.V1);
                // Handler 0x801B332C, also reached by fall-through: when the signed counter at
                // +0x82 is 3 or more, it calls the pointer at 0x8003C7DC with 0x644, zeroes the
                // counter and runs four spawn passes.
                L1: ;
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x82);
                c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                if (c.V0 != 0L)
                {
                    c.A0 = 0x644;
                }
                else
                {
                    c.A0 = 0x644;
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 0x3824);
                    c.S3 = 0x80080000;
                    c.S3 = c.S3 - 0x27A8;
                    c.S2 = 0;
                    c.RA = 0x801B3358;
                    Dispatcher.Call(c, m, c.V0);
                    a.WriteU16(c.S1 + 0x82, (ushort)0);
                    c.A0 = c.S3;
                    // Each pass allocates from 0x8007D858..0x8007EFD8. A found slot is built with
                    // 0x30, gets the pass index 0–3 at +0x30, and has 0x20 subtracted from +0x2
                    // and +0x6. A null slot skips only that pass.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A1 = c.S3 + 0x1780;
                        c.RA = 0x801B3368;
                        AllocEntity_rcat(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0L)
                        {
                            c.A0 = 0x30;
                        }
                        else
                        {
                            c.A0 = 0x30;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 0x801B3380;
                            CreateEntityFromEntity_rcat(c, m);
                            c.V0 = a.ReadU16(c.S0 + 0x2);
                            c.V1 = a.ReadU16(c.S0 + 0x6);
                            a.WriteU16(c.S0 + 0x30, (ushort)c.S2);
                            c.V0 = c.V0 - 0x20;
                            c.V1 = c.V1 - 0x20;
                            a.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                            a.WriteU16(c.S0 + 0x6, (ushort)c.V1);
                        }

                        c.S2 = c.S2 + 1;
                        c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                        if (c.V0 == 0L)
                        {
                            break;
                        }

                        c.A0 = c.S3;
                    }

                    // After the spawns, +0x56 goes up by 1 while it is below 7, so it stops at 7.
                    c.A0 = c.S3;
                    c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x56);
                    c.V1 = c.V0;
                    c.V0 = (uint)((int)c.V0 < 7 ? 1 : 0);
                    if (c.V0 == 0L)
                    {
                        c.V0 = c.V1 + 1;
                    }
                    else
                    {
                        c.V0 = c.V1 + 1;
                        a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                    }
                }

                // A nonzero byte at +0x84 clears +0x2E and sets the state to that byte plus 1,
                // except that 3 maps to 2. For example, 1 gives 2, 2 gives 3, and 3 gives 2.
                c.V0 = a.ReadU8(c.S1 + 0x84);
                if (c.V0 == 0L)
                {
                    goto L6;
                }

                c.V0 = a.ReadU8(c.S1 + 0x84);
                c.V1 = a.ReadU8(c.S1 + 0x84);
                a.WriteU16(c.S1 + 0x2E, (ushort)0);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                c.V0 = 3;
                if (c.V1 != c.V0)
                {
                    c.V0 = 2;
                    goto L6;
                }

                c.V0 = 2;
                a.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                goto L6;
                // Handlers 0x801B3400 and 0x801B3414 set +0x56 to 8 or 9 and test +0x84 with mask
                // 2 or mask 1. A set bit calls the pointer at 0x8003C7DC with 0x644 and moves to
                // state 4.
                L2: ;
                c.V0 = a.ReadU8(c.S1 + 0x84);
                c.V1 = 8;
                a.WriteU16(c.S1 + 0x56, (ushort)c.V1);
                c.V0 = c.V0 & 2;
                goto L4;
                L3: ;
                c.V0 = a.ReadU8(c.S1 + 0x84);
                c.V1 = 9;
                a.WriteU16(c.S1 + 0x56, (ushort)c.V1);
                c.V0 = c.V0 & 1;
                L4: ;
                if (c.V0 == 0L)
                {
                    goto L6;
                }

                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x644;
                c.RA = 0x801B3440;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 4;
                a.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                goto L6;
                // Handler 0x801B344C clears +0x56 and sets the flag byte at 0x8003BE34 that
                // handler 0x801B3290 checks.
                L5: ;
                c.V0 = 1;
                a.WriteU16(c.S1 + 0x56, (ushort)0);
                c.At = 0x80040000;
                a.WriteU8(c.At - 0x41CC, (byte)c.V0);
            }

            // The low byte of +0x56 picks a 12-byte row of six halfwords at 0x8018147C. The row is
            // 0 for a value of 0, otherwise the value minus 3 masked to a byte. For example, 4
            // selects row 1 at 0x80181488, and 9 selects row 6 at 0x801814C4.
            L6: ;
            c.V0 = a.ReadU8(c.S1 + 0x56);
            if (c.V0 == 0L)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.V0 = c.V0 - 3;
            }

            c.V0 = c.V0 & 0xFF;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x147C;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.A2 = c.V1 + c.A0;
            c.A1 = 0x80180000;
            c.A1 = c.A1 + 0x1470;
            // Six passes: the i-th row halfword is stored into the array whose base is the word at
            // 0x80073084, at the index given by the i-th halfword of the list at 0x80181470. That
            // list ends exactly where the rows begin.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = a.ReadU16(c.A2);
                c.A2 = c.A2 + 2;
                c.V0 = a.ReadU16(c.A1);
                c.S2 = c.S2 + 1;
                c.V1 = 0x80070000;
                c.V1 = a.ReadU32(c.V1 + 0x3084);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (uint)((int)c.S2 < 6 ? 1 : 0);
                if (c.V0 == 0L)
                {
                    break;
                }

                c.A1 = c.A1 + 2;
            }

            c.A1 = c.A1 + 2;
            // Restore RA and S0–S3 and release the 0x30-byte frame.
            c.RA = a.ReadU32(c.SP + 0x28);
            c.S3 = a.ReadU32(c.SP + 0x24);
            c.S2 = a.ReadU32(c.SP + 0x20);
            c.S1 = a.ReadU32(c.SP + 0x1C);
            c.S0 = a.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x30;
        }
    }
}
