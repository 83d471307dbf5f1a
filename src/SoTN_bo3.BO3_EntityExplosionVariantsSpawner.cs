/*
 * Spawns and runs short-lived effect entities and moves an entity against the ground. Two spawners
 * place a row of child entities beside a parent, using the same allocation range, and give each
 * child a type number at +38 and an index at +48. The type 20 and type 21 updates use the step at
 * +0x2C the same way: a zero step gets a one-time setup from tables, and later calls count frames
 * at +0x52, move the word at +4 by +0xC and destroy the entity at a lifetime. The drool routine
 * hangs a chain of 52-byte records on its entity, falls, and spawns one type 20 child on contact
 * before tearing down. Each routine saves the callee registers it uses on the emulated stack and
 * restores them before returning.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled

{
    public static partial class SoTN_bo3
    {
        /// <summary>
        /// Places A1&amp;0xFF type 20 children in a row. Register arguments are A0 for the parent,
        /// A1 for the count, A2 (its low byte is stored at child +48) and A3 for the x offset. The
        /// caller's stack slots +0x10, +0x14 and +0x18 hold the y offset, the base table index and
        /// the x step. Child i sits at parent x (+2) + A3 + i*step and at parent y (+6) + y offset.
        /// Example from the drool code: count 1, A2 2, base index 3 gives one child with +48=2 and
        /// +148=3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO3_EntityExplosionVariantsSpawner(CpuContext c, IMemory m)
        {
        PSMemory a = (PSMemory)m;
        // The 0x40-byte frame puts the caller's stack arguments at SP+0x50..0x58 and keeps S0–S7,
        // FP and RA at 0x18–0x3C until the epilogue.
        c.SP = (c.SP - 0x40);
        c.V1 = a.ReadU32(c.SP + 0x50);
        a.WriteU32(c.SP + 0x24, c.S3);
        c.S3 = c.A0;
        a.WriteU32(c.SP + 0x18, c.S0);
        c.S0 = 0;
        a.WriteU32(c.SP + 0x28, c.S4);
        c.S4 = c.A1;
        a.WriteU32(c.SP + 0x34, c.S7);
        a.WriteU32(c.SP + 0x3C, c.RA);
        a.WriteU32(c.SP + 0x38, c.FP);
        a.WriteU32(c.SP + 0x30, c.S6);
        a.WriteU32(c.SP + 0x2C, c.S5);
        a.WriteU32(c.SP + 0x20, c.S2);
        a.WriteU32(c.SP + 0x1C, c.S1);
        c.V0 = a.ReadU16(c.S3 + 0x6);
        c.S2 = a.ReadU8(c.SP + 0x54);
        c.FP = (uint)(c.V0 + c.V1);
        c.V0 = a.ReadU16(c.S3 + 0x2);
        c.V1 = a.ReadU32(c.SP + 0x58);
        c.A0 = (uint)(c.V0 + c.A3);
        c.V0 = (c.S4 & 0xFF);
        // The count is only the low byte of A1, so 0 (or 256) skips the loop.
        if ((int)c.V0 <= 0 )
        {
        c.S7 = c.A2;
        goto L2;
        }
        c.S7 = c.A2;
        // S5 and S5+6016 bound the range that BO3_AllocEntity searches. The grey puff spawner uses
        // the same range.
        c.S5 = 0x80080000;
        c.S5 = c.S5 - 22184;
        c.V0 = (c.V1 << 16);
        // The step is sign-extended from 16 bits, so 0xFFF8 places each next child 8 units lower
        // in x.
        c.S6 = (uint)((int)(c.V0) >> 16);
        c.S1 = c.A0;
        L0:
        Poll(c, m);
        c.A0 = c.S5;
        c.A1 = (uint)(c.S5 + 6016);
        c.RA = 0x801ADBBC;
        BO3_AllocEntity(c, m);
        c.A0 = c.V0;
        // A failed allocation skips only the setup. The counter and x still advance, so later
        // children keep their own positions.
        if (c.A0 == 0) goto L1;
        c.V0 = 20;
        a.WriteU16(c.A0 + 38, (ushort)c.V0);
        c.V0 = 0x801B0000;
        c.V0 = c.V0 - 8876;
        a.WriteU32(c.A0 + 40, c.V0);
        c.V0 = (c.S7 & 0xFF);
        a.WriteU16(c.A0 + 48, (ushort)c.V0);
        // The child's index S2+i goes to +148 (0x94), which BO3_EntityExplosionVariants uses to
        // pick its +0xC value. The index is also doubled here to read a halfword table whose entry
        // fills +26 and +28.
        c.V0 = (uint)(c.S2 + c.S0);
        a.WriteU8(c.A0 + 148, (byte)c.V0);
        c.V0 = (uint)(c.S2 + c.S0);
        c.V0 = (c.V0 << 1);
        // The x and y values are truncated to 16 bits when stored.
        a.WriteU16(c.A0 + 2, (ushort)c.S1);
        a.WriteU16(c.A0 + 6, (ushort)c.FP);
        c.At = 0x80180000;
        c.At = (uint)(c.At + c.V0);
        c.V1 = a.ReadU16(c.At + 6736);
        c.V0 = 3;
        a.WriteU8(c.A0 + 25, (byte)c.V0);
        a.WriteU16(c.A0 + 26, (ushort)c.V1);
        a.WriteU16(c.A0 + 28, (ushort)c.V1);
        // Each child's +36 is one more than the parent's +36.
        c.V0 = a.ReadU16(c.S3 + 36);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.A0 + 36, (ushort)c.V0);
        L1:
        c.S0 = c.S0 + 1;
        c.V0 = (c.S4 & 0xFF);
        c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
        if (c.V0 == 0) goto L3;
        c.S1 = c.S1 + c.S6;
        goto L0;
        L2:
        L3:
        c.S1 = c.S1 + c.S6;
        c.RA = a.ReadU32(c.SP + 0x3C);
        c.FP = a.ReadU32(c.SP + 0x38);
        c.S7 = a.ReadU32(c.SP + 0x34);
        c.S6 = a.ReadU32(c.SP + 0x30);
        c.S5 = a.ReadU32(c.SP + 0x2C);
        c.S4 = a.ReadU32(c.SP + 0x28);
        c.S3 = a.ReadU32(c.SP + 0x24);
        c.S2 = a.ReadU32(c.SP + 0x20);
        c.S1 = a.ReadU32(c.SP + 0x1C);
        c.S0 = a.ReadU32(c.SP + 0x18);
        c.SP = (c.SP + 0x40);
        return;

        }

        /// <summary>
        /// Uses the same row layout as the explosion spawner but creates type 21 children. It does
        /// not read A2 or the caller's +0x14 slot: +0x10 is the y offset and +0x18 the x step. Each
        /// child gets its loop index i at +48, which BO3_EntityGreyPuff uses to select table
        /// entries, so a count of 3 gives 0, 1 and 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO3_EntityGreyPuffSpawner(CpuContext c, IMemory m)
        {
        PSMemory a = (PSMemory)m;
        c.SP = (c.SP - 0x38);
        c.V1 = a.ReadU32(c.SP + 0x48);
        a.WriteU32(c.SP + 0x20, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 0x18, c.S0);
        a.WriteU32(c.SP + 0x34, c.RA);
        a.WriteU32(c.SP + 0x30, c.S6);
        a.WriteU32(c.SP + 0x2C, c.S5);
        a.WriteU32(c.SP + 0x28, c.S4);
        a.WriteU32(c.SP + 0x24, c.S3);
        a.WriteU32(c.SP + 0x1C, c.S1);
        c.V0 = a.ReadU16(c.S2 + 0x6);
        c.S3 = c.A1;
        c.S6 = (uint)(c.V0 + c.V1);
        c.V0 = a.ReadU16(c.S2 + 0x2);
        c.V1 = a.ReadU32(c.SP + 0x50);
        c.A0 = (uint)(c.V0 + c.A3);
        c.V0 = (c.S3 & 0xFF);
        if ((int)c.V0 <= 0 )
        {
        c.S0 = 0;
        goto L2;
        }
        c.S0 = 0;
        c.S4 = 0x80080000;
        c.S4 = c.S4 - 22184;
        c.V0 = (c.V1 << 16);
        c.S5 = (uint)((int)(c.V0) >> 16);
        c.S1 = c.A0;
        L0:
        Poll(c, m);
        c.A0 = c.S4;
        c.A1 = (uint)(c.S4 + 6016);
        c.RA = 0x801ADCDC;
        BO3_AllocEntity(c, m);
        c.V1 = c.V0;
        // On a null allocation the index still advances, so an index always equals the loop
        // position even when an allocation fails.
        if (c.V1 == 0) goto L1;
        c.V0 = 21;
        a.WriteU16(c.V1 + 38, (ushort)c.V0);
        c.V0 = 0x801B0000;
        c.V0 = c.V0 - 8636;
        a.WriteU32(c.V1 + 40, c.V0);
        a.WriteU16(c.V1 + 2, (ushort)c.S1);
        a.WriteU16(c.V1 + 6, (ushort)c.S6);
        a.WriteU16(c.V1 + 48, (ushort)c.S0);
        c.V0 = a.ReadU16(c.S2 + 36);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.V1 + 36, (ushort)c.V0);
        L1:
        c.S0 = c.S0 + 1;
        c.V0 = (c.S3 & 0xFF);
        c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
        if (c.V0 == 0) goto L3;
        c.S1 = c.S1 + c.S5;
        goto L0;
        L2:
        L3:
        c.S1 = c.S1 + c.S5;
        c.RA = a.ReadU32(c.SP + 0x34);
        c.S6 = a.ReadU32(c.SP + 0x30);
        c.S5 = a.ReadU32(c.SP + 0x2C);
        c.S4 = a.ReadU32(c.SP + 0x28);
        c.S3 = a.ReadU32(c.SP + 0x24);
        c.S2 = a.ReadU32(c.SP + 0x20);
        c.S1 = a.ReadU32(c.SP + 0x1C);
        c.S0 = a.ReadU32(c.SP + 0x18);
        c.SP = (c.SP + 0x38);
        return;

        }

        //Entity 20 explosion variants
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO3_EntityExplosionVariants(CpuContext c, IMemory m)
        {
        // Runs in two phases keyed on the step at +0x2C. The first call fills flags and draw
        // fields, takes +0xC and +0x56 from tables indexed by the spawner's +0x94 and +0x30, and
        // then bumps the step. Every later call is a frame update that can end in destruction.
        PSMemory a = (PSMemory)m;
        c.SP = (c.SP - 0x18);
        c.A2 = c.A0;
        a.WriteU32(c.SP + 0x10, c.RA);
        // Because the step increments at the end of setup, only the first call after spawning
        // takes this path.
        c.V0 = a.ReadU16(c.A2 + 0x2C);
        if (c.V0 != 0 ) goto L0;
        c.A0 = 0x0C000000;
        c.A0 = c.A0 | 0x2000;
        c.V0 = a.ReadU8(c.A2 + 0x94);
        c.V1 = a.ReadU16(c.A2 + 0x2C);
        c.V0 = (c.V0 << 2);
        c.At = 0x80180000;
        c.At = (uint)(c.At + c.V0);
        // +0x94 is scaled by 4 to read a word table. The entry becomes +0xC, which is subtracted
        // from the word at +4 on every frame.
        c.A1 = a.ReadU32(c.At + 6792);
        c.V1 = c.V1 + 1;
        a.WriteU32(c.A2 + 0x34, c.A0);
        c.A0 = a.ReadU16(c.A2 + 0x30);
        c.V0 = 33173;
        a.WriteU16(c.A2 + 0x16, (ushort)c.V0);
        c.V0 = 2;
        a.WriteU16(c.A2 + 0x54, (ushort)c.V0);
        a.WriteU32(c.A2 + 0xC, c.A1);
        c.At = 0x80180000;
        c.At = (uint)(c.At + c.A0);
        // +0x30 indexes this byte table unscaled to give the starting value of +0x56.
        c.A0 = a.ReadU8(c.At + 6816);
        c.V0 = 16;
        a.WriteU8(c.A2 + 0x18, (byte)c.V0);
        a.WriteU16(c.A2 + 0x2C, (ushort)c.V1);
        a.WriteU16(c.A2 + 0x56, (ushort)c.A0);
        goto L1;
        L0:
        c.V0 = a.ReadU16(c.A2 + 0x52);
        c.A0 = a.ReadU32(c.A2 + 0xC);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.A2 + 0x52, (ushort)c.V0);
        // The word at +4 spans the y halfword at +6 set by the spawner, so subtracting +0xC moves
        // y by a 16.16 fixed-point amount.
        c.V0 = a.ReadU32(c.A2 + 0x4);
        c.V1 = a.ReadU16(c.A2 + 0x52);
        c.V0 = c.V0 - c.A0;
        c.V1 = (c.V1 & 1);
        // +0x56 advances only when the new frame count is even, that is every second frame. Both
        // branches store the same position.
        if (c.V1 != 0 ) goto L2;
        a.WriteU32(c.A2 + 0x4, c.V0);
        c.V0 = a.ReadU16(c.A2 + 0x56);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.A2 + 0x56, (ushort)c.V0);
        goto L3;
        L2:
        a.WriteU32(c.A2 + 0x4, c.V0);
        L3:
        c.V0 = a.ReadU16(c.A2 + 0x30);
        c.V1 = (uint)(short)a.ReadU16(c.A2 + 0x52);
        c.V0 = (c.V0 << 1);
        c.At = 0x80180000;
        c.At = (uint)(c.At + c.V0);
        // The lifetime is a halfword table entry indexed by +0x30, compared signed. For example, a
        // limit of 10 destroys the entity on update frame 11.
        c.V0 = a.ReadU16(c.At + 6820);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0) goto L4;
        c.A0 = c.A2;
        c.RA = 0x801ADE34;
        DestroyEntity_bo3(c, m);
        L4:
        L1:
        c.RA = a.ReadU32(c.SP + 0x10);
        c.SP = (c.SP + 0x18);
        return;

        }

        //Entity 21 gray puff
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO3_EntityGreyPuff(CpuContext c, IMemory m)
        {
        // Follows the same two-phase scheme as type 20. Setup takes +0x1A/+0x1C and +0xC from
        // halfword and word tables indexed by +0x30, starts +0x56 at 1 and sets +0x54 to 5.
        // Updates then count frames, move y and advance +0x56 every other frame.
        PSMemory a = (PSMemory)m;
        c.SP = (c.SP - 0x18);
        c.A1 = c.A0;
        a.WriteU32(c.SP + 0x10, c.RA);
        c.V0 = a.ReadU16(c.A1 + 0x2C);
        if (c.V0 != 0 ) goto L0;
        c.V0 = 0x0C000000;
        c.V0 = c.V0 | 0x2000;
        a.WriteU32(c.A1 + 0x34, c.V0);
        c.V0 = 33173;
        a.WriteU16(c.A1 + 0x16, (ushort)c.V0);
        c.V0 = 5;
        a.WriteU16(c.A1 + 0x54, (ushort)c.V0);
        c.V0 = 1;
        a.WriteU16(c.A1 + 0x56, (ushort)c.V0);
        c.V0 = 16;
        a.WriteU8(c.A1 + 0x18, (byte)c.V0);
        c.V0 = a.ReadU16(c.A1 + 0x30);
        c.V1 = 3;
        a.WriteU8(c.A1 + 0x19, (byte)c.V1);
        c.V1 = a.ReadU16(c.A1 + 0x30);
        c.V0 = (c.V0 << 1);
        c.At = 0x80180000;
        c.At = (uint)(c.At + c.V0);
        c.V0 = a.ReadU16(c.At + 6752);
        c.V1 = (c.V1 << 2);
        a.WriteU16(c.A1 + 0x1A, (ushort)c.V0);
        a.WriteU16(c.A1 + 0x1C, (ushort)c.V0);
        c.V0 = a.ReadU16(c.A1 + 0x2C);
        c.At = 0x80180000;
        c.At = (uint)(c.At + c.V1);
        c.V1 = a.ReadU32(c.At + 6768);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.A1 + 0x2C, (ushort)c.V0);
        a.WriteU32(c.A1 + 0xC, c.V1);
        goto L1;
        L0:
        c.V0 = a.ReadU16(c.A1 + 0x52);
        c.A0 = a.ReadU32(c.A1 + 0xC);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.A1 + 0x52, (ushort)c.V0);
        c.V0 = a.ReadU32(c.A1 + 0x4);
        c.V1 = a.ReadU16(c.A1 + 0x52);
        c.V0 = c.V0 - c.A0;
        c.V1 = (c.V1 & 1);
        if (c.V1 != 0 ) goto L2;
        a.WriteU32(c.A1 + 0x4, c.V0);
        c.V0 = a.ReadU16(c.A1 + 0x56);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.A1 + 0x56, (ushort)c.V0);
        goto L3;
        L2:
        a.WriteU32(c.A1 + 0x4, c.V0);
        L3:
        c.V0 = (uint)(short)a.ReadU16(c.A1 + 0x52);
        // The lifetime is fixed: the entity is destroyed on the frame its count reaches 37 (0x25),
        // after 36 surviving updates.
        c.V0 = (uint)((int)c.V0 < 0x25 ? 1 : 0);
        if (c.V0 != 0 ) goto L4;
        c.A0 = c.A1;
        c.RA = 0x801ADF28;
        DestroyEntity_bo3(c, m);
        L4:
        L1:
        c.RA = a.ReadU32(c.SP + 0x10);
        c.SP = (c.SP + 0x18);
        return;

        }

        /// <summary>
        /// Step +0x2C selects 0 for setup and 1 for per-frame work, and any other value does
        /// nothing. Setup asks a function pointer for an index, turns it into a chain of 52-byte
        /// records and anchors them at the entity. Each later frame the entity falls until a
        /// collider check hits. It then spawns one explosion variant and moves the record's +0x16
        /// end until it passes the entity, which releases the index and destroys the entity.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO3_EntityOlroxDrool(CpuContext c, IMemory m)
        {
        PSMemory a = (PSMemory)m;
        c.SP = (c.SP - 0x38);
        a.WriteU32(c.SP + 0x2C, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 0x30, c.RA);
        a.WriteU32(c.SP + 0x28, c.S0);
        c.V1 = a.ReadU16(c.S1 + 0x2C);
        if (c.V1 == 0 ) goto L0;
        c.V0 = 1;
        if (c.V1 == c.V0 ) goto L2;
        goto L1;
        L0:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x54c;
        c.RA = 0x801ADF7C;
        BO3_InitializeEntity(c, m);
        c.A0 = 2;
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 14408);
        c.A1 = 1;
        c.RA = 0x801ADF94;
        // The result is used as a signed 16-bit index. -1 ends setup with no records attached.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (c.V0 << 16);
        c.A0 = (uint)((int)(c.V0) >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A0 == c.V0 ) goto L3;
        // Multiplies by 52 with shifts, ((3i)*4 + i)*4, so index 2 gives base + 104.
        c.V0 = (c.A0 << 1);
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (c.V0 << 2);
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (c.V0 << 2);
        c.V1 = 0x80080000;
        c.V1 = (uint)(c.V1 + 28652);
        c.S0 = (uint)(c.V0 + c.V1);
        c.V0 = a.ReadU32(c.S1 + 0x34);
        c.V1 = 0x800000;
        // +100 keeps the index for release at teardown, and +124 keeps the first record for the
        // per-frame path.
        a.WriteU32(c.S1 + 100, c.A0);
        a.WriteU16(c.S1 + 0x3C, (ushort)0);
        a.WriteU32(c.S1 + 124, c.S0);
        c.V0 = (c.V0 | c.V1);
        if (c.S0 == 0 ) 
        {
        a.WriteU32(c.S1 + 0x34, c.V0);
        goto L3;
        }
        a.WriteU32(c.S1 + 0x34, c.V0);
        c.A0 = 0x40;
        c.A2 = 0xFF;
        c.A1 = 0x10;
        // Follows the chain through each record's first word until 0. Every record gets both point
        // pairs (+8/+0xA and +0x14/+0x16) set to the entity position, fixed bytes, 0x37 ORed into
        // +0x32, and the entity's +0x24 plus 1 at +0x26.
        L4:
        Poll(c, m);
        c.V0 = a.ReadU16(c.S1 + 0x2);
        a.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        a.WriteU16(c.S0 + 0x8, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 0x6);
        a.WriteU8(c.S0 + 0x4, (byte)c.A0);
        a.WriteU8(c.S0 + 0x10, (byte)0);
        a.WriteU8(c.S0 + 0x5, (byte)c.A0);
        a.WriteU8(c.S0 + 0x11, (byte)0);
        a.WriteU8(c.S0 + 0x6, (byte)c.A2);
        a.WriteU8(c.S0 + 0x12, (byte)c.A1);
        a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 0x32);
        c.V1 = a.ReadU16(c.S1 + 0x24);
        c.V0 = c.V0 | 0x37;
        c.V1 = c.V1 + 1;
        a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        a.WriteU16(c.S0 + 0x26, (ushort)c.V1);
        c.S0 = a.ReadU32(c.S0);
        if (c.S0 != 0 ) goto L4;
        goto L3;
        L2:
        c.S0 = a.ReadU32(c.S1 + 124);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 6828;
        c.A1 = 0;
        c.RA = 0x801AE068;
        // A nonzero low byte from BO3_CheckColliderOffsets (offsets at 0x80180000+6828, A1 0)
        // counts as contact.
        BO3_CheckColliderOffsets(c, m);
        c.V0 = (c.V0 & 0xFF);
        if (c.V0 == 0 ) goto L5;
        // On contact the entity stops moving and the record's +0x16 end moves 2 per frame.
        c.V0 = a.ReadU16(c.S0 + 0x16);
        c.V0 = c.V0 + 2;
        a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 0x2E);
        // The +0x2E latch limits the drool to one explosion. The spawner gets one child, A2=2, x
        // and y offsets 0, base index 3 and step 0.
        if (c.V0 == 0 ) 
        {
        c.A0 = c.S1;
        c.A1 = 1;
        c.V0 = 3;
        c.A2 = 2;
        c.A3 = 0;
        a.WriteU32(c.SP + 0x10, 0);
        a.WriteU32(c.SP + 0x14, c.V0);
        a.WriteU32(c.SP + 0x18, 0);
        c.RA = 0x801AE0B4;
        BO3_EntityExplosionVariantsSpawner(c, m);
        c.V0 = 1;
        a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        }
        goto L6;
        L5:
        c.V0 = a.ReadU32(c.S1 + 12);
        c.V1 = a.ReadU32(c.S1 + 4);
        c.V0 = (uint)(c.V0 + 1024);
        c.V1 = (uint)(c.V1 + c.V0);
        a.WriteU32(c.S1 + 12, c.V0);
        a.WriteU32(c.S1 + 4, c.V1);
        // Compares last frame's +10 with +0x16 (signed). If the gap is 9 or more, +0x16 is pulled
        // to +10 − 8, so 100 and 90 become 100 and 92.
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 10);
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 22);
        c.A0 = c.V0;
        c.V0 = (uint)(c.V0 - c.V1);
        c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
        if (c.V0 != 0 ) goto L7;
        c.V0 = (uint)(c.A0 - 8);
        a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        goto L6;
        L7:
        c.V0 = (uint)(c.A0 - 8);
        L6:
        c.V0 = a.ReadU16(c.S1 + 0x2);
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 22);
        a.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 0x2);
        a.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 0x6);
        a.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V0 = (c.V0 << 16);
        c.V0 = (uint)((int)(c.V0) >> 16);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        // Tears down once y is below +0x16. With y 120 and +0x16 112 on contact, +0x16 reaches 122
        // on the fifth contact frame.
        if (c.V0 != 0 ) 
        {
        c.A0 = a.ReadU32(c.S1 + 100);
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 14412);
        c.RA = 0x801AE148;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = c.S1;
        c.RA = 0x801AE150;
        DestroyEntity_bo3(c, m);
        }
        L3:
        L1:
        c.RA = a.ReadU32(c.SP + 0x30);
        c.S1 = a.ReadU32(c.SP + 0x2C);
        c.S0 = a.ReadU32(c.SP + 0x28);
        c.SP = (c.SP + 0x38);
        return;

        }

        /// <summary>
        /// Calls BO3_FallEntity, then adds the velocity words +8 and +0xC to +0 and +4 of the
        /// entity whose pointer is read from a fixed global. If the entity is not rising, it probes
        /// the point offset from its position by the two halfwords at A0. On a hit it corrects y
        /// and reverses and halves the vertical speed, returning 1 in V0 once the bounce is weaker
        /// than one unit and 0 otherwise.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO3_UnkCollisionFunc5(CpuContext c, IMemory m)
        {
        PSMemory a = (PSMemory)m;
        c.SP = (c.SP - 0x40);
        a.WriteU32(c.SP + 0x38, c.S0);
        a.WriteU32(c.SP + 0x3C, c.RA);
        c.S0 = c.A0;
        c.RA = 0x801AE17C;
        BO3_FallEntity(c, m);
        c.A1 = 0x80070000;
        c.A1 = a.ReadU32(c.A1 - 15432);
        c.V0 = a.ReadU32(c.A1);
        c.V1 = a.ReadU32(c.A1 + 0x8);
        c.V0 = (uint)(c.V0 + c.V1);
        a.WriteU32(c.A1, c.V0);
        c.V0 = a.ReadU32(c.A1 + 0x4);
        c.V1 = a.ReadU32(c.A1 + 0xC);
        c.A0 = a.ReadU32(c.A1 + 0xC);
        c.V0 = (uint)(c.V0 + c.V1);
        // A negative speed (rising) returns 0 without probing, although the position has already
        // moved.
        if ((int)c.A0 < 0 )
        {
        a.WriteU32(c.A1 + 0x4, c.V0);
        c.V0 = 0;
        goto L2;
        }
        a.WriteU32(c.A1 + 0x4, c.V0);
        // A2 points to a result buffer in this frame. Bit 0 of its first word flags a hit, and the
        // halfword at +0x18 is added to y.
        c.A2 = (uint)(c.SP + 0x10);
        c.A3 = 0;
        c.A0 = a.ReadU16(c.A1 + 0x2);
        c.A1 = a.ReadU16(c.A1 + 0x6);
        c.V0 = a.ReadU16(c.S0);
        c.V1 = a.ReadU16(c.S0 + 0x2);
        c.A0 = (uint)(c.A0 + c.V0);
        c.A1 = (uint)(c.A1 + c.V1);
        // The probe coordinates are x (+2) plus the first offset and y (+6) plus the second, each
        // sign-extended from 16 bits.
        c.A0 = (c.A0 << 16);
        c.A1 = (c.A1 << 16);
        c.A0 = (uint)((int)(c.A0) >> 16);
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 14404);
        c.A1 = (uint)((int)(c.A1) >> 16);
        c.RA = 0x801AE1F4;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 0x10);
        c.V0 = (c.V0 & 1);
        if (c.V0 != 0 ) goto L1;
        c.V0 = 0;
        goto L2;
        L1:
        c.V0 = 0;
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 - 15432);
        c.A1 = a.ReadU16(c.SP + 0x28);
        c.V0 = a.ReadU16(c.A0 + 0x6);
        c.V1 = a.ReadU32(c.A0 + 0xC);
        c.V0 = (uint)(c.V0 + c.A1);
        // Negates and halves with rounding toward zero by adding the sign bit before the
        // arithmetic shift, so 0x30000 becomes -0x18000.
        c.V1 = 0 - c.V1;
        a.WriteU16(c.A0 + 0x6, (ushort)c.V0);
        c.V0 = c.V1 >> 31;
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = (uint)((int)(c.V1) >> 1);
        c.V0 = 0xFFFF0000;
        // Returns 1 when the bounced speed is above -0x10000. A speed of 0x30000 gives -0x18000
        // and returns 0, while 0x18000 gives -0xC000 and returns 1, as does a speed of 0.
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0 ) goto L3;
        a.WriteU32(c.A0 + 0xC, c.V1);
        c.V0 = 0;
        goto L2;
        L3:
        a.WriteU32(c.A0 + 0xC, c.V1);
        c.V0 = 1;
        L2:
        c.RA = a.ReadU32(c.SP + 0x3C);
        c.S0 = a.ReadU32(c.SP + 0x38);
        c.SP = (c.SP + 0x40);
        return;

        }

     }
}
