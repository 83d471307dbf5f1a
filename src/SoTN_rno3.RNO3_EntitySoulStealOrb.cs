/*
 * Per-frame update routines for three entities, each getting the entity address in A0 and working
 * only through CpuContext registers and PSMemory. The orb and blood routines branch on halfword
 * +0x2C: 0 sets the entity up, 1 runs its frame update, and any other value does nothing. Both
 * set-up branches get an index from an indirect call, keep it at +0x64 and address 52-byte records
 * from 0x80086FEC with it, so step 1 relies on step 0 having run; a returned -1 passes the entity
 * to 0x801B72C8 instead. The foreground routine fills the entity from a 20-byte table entry once
 * and animates it on every call.
 */
namespace Recompiled;

using ZalriVel;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

public static partial class SoTN_rno3 {
    /// <summary>
    /// Drives one orb entity, kept in S1 for the whole call. Step 0 gets a record index, stores it
    /// and an initial angle at +0x7C. Step 1 turns that angle toward the value returned by
    /// 0x801B7E28, moves and animates the entity, and rebuilds the record's corner and byte fields
    /// from a table each frame. When byte +0x48 is nonzero, step 1 instead passes the entity to
    /// 0x801B72C8.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_EntitySoulStealOrb(CpuContext c, IMemory m) {
    var p = (PSMemory)m;
    // S1, RA and S0 go into a 0x20-byte frame so they can be restored at the end, since the calls
    // below reuse those registers.
    c.SP -= 0x20;
    p.WriteU32(c.SP + 0x14, c.S1);
    c.S1 = c.A0;
    p.WriteU32(c.SP + 0x18, c.RA);
    p.WriteU32(c.SP + 0x10, c.S0);
    // Halfword +0x2C selects the branch; V0 is preloaded with 1 for the step-1 comparison further
    // down.
    c.V1 = p.ReadU16(c.S1 + 0x2C);
    c.V0 = 1;
    if (c.V1 == 0) {
        c.A0 = 0x4;
        c.V0 = 0x80040000; // hi
        // Loads a routine address from memory and calls it with A0=4, A1=1; the result is kept as
        // a sign-extended 16-bit index in S0, so 0xFFFF becomes -1.
        c.V0 = p.ReadU32(c.V0 - 0x3848);
        c.A1 = 0x1;
        c.RA = 0x801BE324;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;  // -1
        // -1 means no index was obtained; the entity then goes to 0x801B72C8 and nothing else is
        // set up.
        if (c.S0 == c.V0) {
            c.A0 = c.S1;
            c.RA = 0x801BE490;
            Dispatcher.Call(c, m, 0x801B72C8);
        } else {
            c.A0 = 0x80180000; // hi
            c.A0 += 0x8D8;
            c.RA = 0x801BE348;
            RNO3_InitializeEntity(c, m);
            c.A0 = c.S1;
            c.A1 = 0x80070000; // hi
            c.A1 += 0x33D8;
            // Index * 52 built from shifts and adds: ((S0*3)*4 + S0)*4. For index 2 this gives
            // 104, so the write lands at 0x8008701E+104, field +0x32 of record 2 in the 52-byte
            // table based at 0x80086FEC.
            c.V0 = c.S0 << 1;
            c.V0 += c.S0;
            c.V0 = c.V0 << 2;
            c.V0 += c.S0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x8;
            c.At = 0x80080000; // hi
            c.At += c.V0;
            p.WriteU16(c.At + 0x701E, (ushort)(c.V1 & 0xFFFF));
            c.V0 = p.ReadU32(c.S1 + 0x34);
            c.V1 = 0x800000;
            // The index is kept at +0x64 so step 1 can find the same record; +0x54 is cleared and
            // bit 0x800000 is ORed into the flags word at +0x34 without touching other bits.
            p.WriteU32(c.S1 + 0x64, c.S0);
            p.WriteU16(c.S1 + 0x54, 0);
            c.V0 |= c.V1;
            p.WriteU32(c.S1 + 0x34, c.V0);
            c.RA = 0x801BE394;
            // A0 is still the entity and A1 was set to 0x800733D8 above; the result becomes the
            // base angle in S0.
            Dispatcher.Call(c, m, 0x801B7E28);
            c.S0 = c.V0;
            c.V1 = (uint)(short)p.ReadU16(c.S1 + 0x06);
            c.A0 = 0x80070000; // hi
            c.A0 = (uint)(short)p.ReadU16(c.A0 + 0x33DA);
            // A2 is 1 when the signed halfword at +0x06 is below 0x71, and V1 is 1 when the signed
            // halfword at +0x02 is below the one at 0x800733DA. The branches below leave A1 equal
            // to A2 when V1 is 1 and to A2 inverted when V1 is 0, so A1 is 1 exactly when both
            // tests give the same answer.
            c.A2 = (((int)c.V1 < (int)0x71U) ? 1U : 0U);
            c.V1 = (uint)(short)p.ReadU16(c.S1 + 0x02);
            c.V1 = (((int)c.V1 < (int)c.A0) ? 1U : 0U);
            if (c.V1 == 0) {
                c.A1 = c.A2 ^ 0x1;
            } else {
                c.A1 = c.A2 ^ 0x1;
                c.A1 = c.A2;
            }
            c.V0 = c.A1 & 0xFFFF;
            // Random_rno3 masked to 0..7 picks a halfword from the 8-entry table at 0x80181B5C;
            // when A1 is 1 the entry is subtracted from the base angle, otherwise added. Example:
            // base 0x400 and entry 0x80 give 0x380 or 0x480.
            if (c.V0 != 0) {
                c.RA = 0x801BE3D4;
                Random_rno3(c, m);
                c.V0 = c.V0 & 0x7;
                c.V0 = c.V0 << 1;
                c.At = 0x80180000; // hi
                c.At += c.V0;
                c.V0 = p.ReadU16(c.At + 0x1B5C);
                c.V0 = c.S0 - c.V0;
            } else {
                c.RA = 0x801BE3F8;
                Random_rno3(c, m);
                c.V0 = c.V0 & 0x7;
                c.V0 = c.V0 << 1;
                c.At = 0x80180000; // hi
                c.At += c.V0;
                c.V0 = p.ReadU16(c.At + 0x1B5C);
                c.V0 = c.V0 + c.S0;
            }
            // Initial angle at +0x7C; +0x80 starts at 0x400 and +0x7E at 0, both ramped up in step
            // 1; +0x3C is cleared.
            p.WriteU16(c.S1 + 0x7C, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x400;
            p.WriteU16(c.S1 + 0x80, (ushort)(c.V0 & 0xFFFF));
            p.WriteU16(c.S1 + 0x7E, 0);
            p.WriteU16(c.S1 + 0x3C, 0);
        }
    } else if (c.V1 == c.V0) {
        // +0x82 counts step-1 frames; when it equals 16 after the increment, +0x3C is set to 1.
        // The compare uses the sign-extended value, so later counts do not match again until the
        // halfword wraps.
        c.V1 = 0x10;
        c.V0 = p.ReadU16(c.S1 + 0x82);
        c.V0 = c.V0 + 0x1;
        p.WriteU16(c.S1 + 0x82, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != c.V1) {
            c.V0 = 0x1;
        } else {
            c.V0 = 0x1;
            p.WriteU16(c.S1 + 0x3C, (ushort)(c.V0 & 0xFFFF));
        }
        // With byte +0x48 nonzero the orb ends here: if the halfword at 0x80072F76 is still 0 it
        // is set to 1 and 0x80072F78 to 8, so only the first such case writes them; then the
        // entity goes to 0x801B72C8.
        c.V0 = p.ReadU8(c.S1 + 0x48);
        if (c.V0 != 0) {
            c.V1 = 0x80070000; // hi
            c.V1 += 0x2F76;
            c.V0 = p.ReadU16(c.V1 + 0x0);
            if (c.V0 != 0) {
                c.V0 = 0x1;
            } else {
                c.V0 = 0x1;
                p.WriteU16(c.V1 + 0x0, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x8;
                c.At = 0x80070000; // hi
                p.WriteU16(c.At + 0x2F78, (ushort)(c.V0 & 0xFFFF));
            }
            c.A0 = c.S1;
            c.RA = 0x801BE490;
            Dispatcher.Call(c, m, 0x801B72C8);
        } else {
            // While the signed halfword at +0x1A is below 0x100, +0x1C grows by 0x10 and the new
            // +0x1C value is written to both fields, so they are equal once this has run.
            c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x1A);
            c.V0 = (uint)((int)c.V0 < (int)0x100U ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = p.ReadU16(c.S1 + 0x1C);
                c.V0 = c.V0 + 0x10;
                p.WriteU16(c.S1 + 0x1C, (ushort)(c.V0 & 0xFFFF));
                p.WriteU16(c.S1 + 0x1A, (ushort)(c.V0 & 0xFFFF));
            }
            // +0x7E rises by 2 per frame while below 0x200 and +0x80 by 4 while below 0x800; from
            // their step-0 values of 0 and 0x400 both stop exactly at those limits.
            c.V0 = p.ReadU16(c.S1 + 0x7E);
            c.V0 = (uint)(c.V0 < 0x200U ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = p.ReadU16(c.S1 + 0x7E);
                c.V0 = c.V0 + 0x2;
                p.WriteU16(c.S1 + 0x7E, (ushort)(c.V0 & 0xFFFF));
            }
            c.V0 = p.ReadU16(c.S1 + 0x80);
            c.V0 = (uint)(c.V0 < 0x800U ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = p.ReadU16(c.S1 + 0x80);
                c.V0 = c.V0 + 0x4;
                p.WriteU16(c.S1 + 0x80, (ushort)(c.V0 & 0xFFFF));
            }
            // 0x801B7E28 is called with the same arguments as in step 0 for a fresh target;
            // RNO3_GetNormalizedAngle then takes +0x7E in A0, the current +0x7C in A1 and the
            // target in A2, and its result replaces +0x7C.
            c.A1 = 0x80070000; // hi
            c.A1 += 0x33D8;
            c.A0 = c.S1;
            c.RA = 0x801BE518;
            Dispatcher.Call(c, m, 0x801B7E28);
            c.A0 = p.ReadU16(c.S1 + 0x7E);
            c.A1 = p.ReadU16(c.S1 + 0x7C);
            c.A2 = c.V0 & 0xFFFF;
            c.RA = 0x801BE528;
            RNO3_GetNormalizedAngle(c, m);
            c.A1 = p.ReadU16(c.S1 + 0x80);
            // The new angle and +0x80 go to 0x801B7D6C as A0 and A1, then func_801B767C receives
            // the entity.
            c.A0 = c.V0 & 0xFFFF;
            p.WriteU16(c.S1 + 0x7C, (ushort)(c.V0 & 0xFFFF));
            c.RA = 0x801BE538;
            Dispatcher.Call(c, m, 0x801B7D6C);
            c.A0 = c.S1;
            c.RA = 0x801BE540;
            func_801B767C(c, m);
            // S0 = 0x80086FEC + index*52, the record from step 0; RNO3_AnimateEntity gets the
            // table at 0x80181BCC in A0 and the entity in A1.
            c.A0 = 0x80180000; // hi
            c.A0 += 0x1BCC;
            c.V1 = p.ReadU32(c.S1 + 0x64);
            c.A1 = c.S1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000; // hi
            c.V1 += 0x6FEC;
            c.S0 = c.V0 + c.V1;
            c.RA = 0x801BE574;
            RNO3_AnimateEntity(c, m);
            // Fixed halfwords 0x18 at +0x1A and 0x194 at +0x0E are stored into the record every
            // frame.
            c.V0 = 0x18;
            p.WriteU16(c.S0 + 0x1A, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x194;
            p.WriteU16(c.S0 + 0xE, (ushort)(c.V0 & 0xFFFF));
            // The table entry is chosen by halfword +0x56: address 0x80181B6C +
            // (((v*8)-8)&0xFFFF)*2, which is 16-byte entries indexed by v-1. For v=2 this gives
            // 0x80181B7C.
            c.V0 = p.ReadU16(c.S1 + 0x56);
            c.V1 = 0x80180000; // hi
            c.V1 += 0x1B6C;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 - 0x8;
            c.V0 = c.V0 & 0xFFFF;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            // The entry's four halfwords e0..e3 build a rectangle: with a = (+0x02)+e0 and b =
            // (+0x06)+e1, record pairs +0x08/+0x0A, +0x14/+0x16, +0x20/+0x22 and +0x2C/+0x2E
            // become (a,b), (a+e2,b), (a,b+e3) and (a+e2,b+e3). The later corners read a and b
            // back from +0x08 and +0x0A.
            c.V1 = p.ReadU16(c.S1 + 0x2);
            c.A0 = p.ReadU16(c.V0 + 0x0);
            c.V0 = c.V0 + 0x2;
            c.V1 = c.V1 + c.A0;
            p.WriteU16(c.S0 + 0x20, (ushort)(c.V1 & 0xFFFF));
            p.WriteU16(c.S0 + 0x8, (ushort)(c.V1 & 0xFFFF));
            c.V1 = p.ReadU16(c.S1 + 0x6);
            c.A0 = p.ReadU16(c.V0 + 0x0);
            c.V0 = c.V0 + 0x2;
            c.V1 = c.V1 + c.A0;
            p.WriteU16(c.S0 + 0x16, (ushort)(c.V1 & 0xFFFF));
            p.WriteU16(c.S0 + 0xA, (ushort)(c.V1 & 0xFFFF));
            c.V1 = p.ReadU16(c.S0 + 0x8);
            c.A0 = p.ReadU16(c.V0 + 0x0);
            c.V0 = c.V0 + 0x2;
            c.V1 = c.V1 + c.A0;
            p.WriteU16(c.S0 + 0x2C, (ushort)(c.V1 & 0xFFFF));
            p.WriteU16(c.S0 + 0x14, (ushort)(c.V1 & 0xFFFF));
            c.V1 = p.ReadU16(c.S0 + 0xA);
            c.A0 = p.ReadU16(c.V0 + 0x0);
            c.V0 = c.V0 + 0x2;
            c.V1 = c.V1 + c.A0;
            p.WriteU16(c.S0 + 0x2E, (ushort)(c.V1 & 0xFFFF));
            p.WriteU16(c.S0 + 0x22, (ushort)(c.V1 & 0xFFFF));
            // The four following bytes, read at 2-byte steps, fill byte pairs +0x0C/+0x0D,
            // +0x18/+0x19, +0x24/+0x25 and +0x30/+0x31 in the same corner pattern as the halfwords
            // above.
            c.V1 = p.ReadU8(c.V0 + 0x0);
            c.V0 = c.V0 + 0x2;
            p.WriteU8(c.S0 + 0x24, (byte)(c.V1 & 0xFF));
            p.WriteU8(c.S0 + 0xC, (byte)(c.V1 & 0xFF));
            c.V1 = p.ReadU8(c.V0 + 0x0);
            c.V0 = c.V0 + 0x2;
            p.WriteU8(c.S0 + 0x19, (byte)(c.V1 & 0xFF));
            p.WriteU8(c.S0 + 0xD, (byte)(c.V1 & 0xFF));
            c.V1 = p.ReadU8(c.V0 + 0x0);
            p.WriteU8(c.S0 + 0x30, (byte)(c.V1 & 0xFF));
            p.WriteU8(c.S0 + 0x18, (byte)(c.V1 & 0xFF));
            c.V0 = p.ReadU8(c.V0 + 0x2);
            p.WriteU8(c.S0 + 0x31, (byte)(c.V0 & 0xFF));
            p.WriteU8(c.S0 + 0x25, (byte)(c.V0 & 0xFF));
            // Entity +0x24 is copied to record +0x26, and record +0x32, which step 0 set to 8, is
            // zeroed every frame.
            c.V0 = p.ReadU16(c.S1 + 0x24);
            p.WriteU16(c.S0 + 0x26, (ushort)(c.V0 & 0xFFFF));
            p.WriteU16(c.S0 + 0x32, 0);
        }
    } else {
        c.V1 = 0x10;
    }
    // Restores RA, S1 and S0 and releases the frame on every path, including the 0x801B72C8 exits.
    c.RA = p.ReadU32(c.SP + 0x18);
    c.S1 = p.ReadU32(c.SP + 0x14);
    c.S0 = p.ReadU32(c.SP + 0x10);
    c.SP += 0x20;
    }

    /// <summary>
    /// Spawns and runs a spray of 12 particles for one entity. Step 0 writes 12 consecutive 52-byte
    /// records from the returned index, each with a jittered start point, values taken after a
    /// 0x801B7D6C call, and a timer. Step 1 counts +0x7C down from 48, may move the entity and
    /// update shared globals, and advances every particle. Halfword +0x30 picks the side: nonzero
    /// and zero give mirrored angle ranges and opposite signs for +0x08 and +0x80.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_EntityEnemyBlood(CpuContext c, IMemory m) {
    var p = (PSMemory)m;
    // S0–S4 and RA are saved in a 0x28-byte frame because S2–S4 carry loop state across the
    // Random_rno3 and dispatcher calls.
    c.SP -= 0x28;
    p.WriteU32(c.SP + 0x14, c.S1);
    c.S1 = c.A0;
    p.WriteU32(c.SP + 0x24, c.RA);
    p.WriteU32(c.SP + 0x20, c.S4);
    p.WriteU32(c.SP + 0x1C, c.S3);
    p.WriteU32(c.SP + 0x18, c.S2);
    p.WriteU32(c.SP + 0x10, c.S0);
    c.V1 = p.ReadU16(c.S1 + 0x2C);
    c.V0 = 1;
    if (c.V1 == 0) {
        c.A0 = 0x11;
        c.V0 = 0x80040000; // hi
        // Same pattern as the orb, with A0=0x11 and A1=0xC; the sign-extended result is the first
        // record index in S2, and -1 sends the entity to 0x801B72C8.
        c.V0 = p.ReadU32(c.V0 - 0x3820);
        c.A1 = 0xC;
        c.RA = 0x801BE6C4;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S2 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;  // -1
        if (c.S2 == c.V0) {
            c.A0 = c.S1;
            c.RA = 0x801BE8C8;
            Dispatcher.Call(c, m, 0x801B72C8);
        } else {
            c.A0 = 0x80180000; // hi
            c.A0 += 0x8D8;
            // S3 starts at 0x300 and drops by 0x40 per particle to spread the angles; S2 becomes
            // the counter 12 once the index is stored at +0x64.
            c.S3 = 0x300;
            c.RA = 0x801BE6E8;
            RNO3_InitializeEntity(c, m);
            c.A0 = 0x80080000; // hi
            c.A0 += 0x701E;
            // S0 = 0x8008701E + index*52, field +0x32 of the first record; the loop reaches each
            // record R through negative offsets from it, so S0-0x2A is R+0x08.
            c.V0 = c.S2 << 1;
            c.V0 += c.S2;
            c.V0 = c.V0 << 2;
            c.V0 += c.S2;
            p.WriteU32(c.S1 + 0x64, c.S2);
            c.S2 = 0xC;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.A0;
            // +0x30 is read once into S4 and fixes the side for the whole spray; +0x7C = 0x30 is
            // the 48-frame step-1 countdown.
            c.S4 = p.ReadU16(c.S1 + 0x30);
            c.V0 = 0x1;
            p.WriteU16(c.S1 + 0x3C, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x30;
            p.WriteU16(c.S1 + 0x7C, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x8;
            p.WriteU8(c.S1 + 0x47, (byte)(c.V0 & 0xFF));
            c.V0 = 0xC0;
            p.WriteU16(c.S1 + 0x24, (ushort)(c.V0 & 0xFFFF));
            c.V0 = p.ReadU32(c.S1 + 0x34);
            c.V1 = 0x800000;
            p.WriteU16(c.S1 + 0x54, 0);
            p.WriteU8(c.S1 + 0x46, 0);
            c.V0 |= c.V1;
            p.WriteU32(c.S1 + 0x34, c.V0);
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.RA = 0x801BE754;
                // Start point: entity +0x02 and +0x06 each plus (rand&7)-5, a spread of -5..+2,
                // into R+0x08 and R+0x0A. R+0x10 and R+0x14 are zeroed and bytes R+0x0C and R+0x0D
                // set to 4.
                Random_rno3(c, m);
                c.V0 = c.V0 & 0x7;
                c.V1 = p.ReadU16(c.S1 + 0x2);
                c.V0 = c.V0 - 0x5;
                c.V1 = c.V1 + c.V0;
                p.WriteU16(c.S0 - 0x2A, (ushort)(c.V1 & 0xFFFF));
                c.RA = 0x801BE76C;
                Random_rno3(c, m);
                c.V1 = 0x4;
                c.V0 = c.V0 & 0x7;
                c.A0 = p.ReadU16(c.S1 + 0x6);
                c.V0 = c.V0 - 0x5;
                p.WriteU32(c.S0 - 0x22, 0);
                p.WriteU32(c.S0 - 0x1E, 0);
                p.WriteU8(c.S0 - 0x26, (byte)(c.V1 & 0xFF));
                p.WriteU8(c.S0 - 0x25, (byte)(c.V1 & 0xFF));
                c.A0 = c.A0 + c.V0;
                p.WriteU16(c.S0 - 0x28, (ushort)(c.A0 & 0xFFFF));
                // A0 = S3+0xCC0 when +0x30 is nonzero, else 0xB40-S3; over the 12 records this
                // runs 0xFC0 down to 0xD00, or 0x840 up to 0xB00. A1 = (rand&0xF)*16 + 0x180, so
                // 0x180..0x270.
                if (c.S4 != 0) {
                    c.RA = 0x801BE7A0;
                    Random_rno3(c, m);
                    c.A0 = c.S3 + 0xCC0;
                } else {
                    c.RA = 0x801BE7B0;
                    Random_rno3(c, m);
                    c.A0 = 0xB40;
                    c.A0 = c.A0 - c.S3;
                }
                c.V0 = c.V0 & 0xF;
                c.V0 = c.V0 << 4;
                c.A1 = c.V0 + 0x180;
                c.RA = 0x801BE7C8;
                Dispatcher.Call(c, m, 0x801B7D6C);
                // After the call, entity words +0x08 and +0x0C are copied into R+0x18 and R+0x1C.
                c.V0 = p.ReadU32(c.S1 + 0x8);
                p.WriteU32(c.S0 - 0x1A, c.V0);
                c.V0 = p.ReadU32(c.S1 + 0xC);
                c.A0 = p.ReadU32(c.S0 - 0x1A);
                p.WriteU32(c.S0 - 0x16, c.V0);
                // Adding 0x3F to a negative value before >>6 makes a signed divide by 64 toward
                // zero; R+0x28 gets the negated quotient of R+0x18. Multiplying by 0x2AAAAAAB,
                // taking HI>>3 and subtracting the sign bit divides R+0x1C by 48; R+0x2C = 0xC00
                // minus that. Example: R+0x1C = 480 gives HI 80, 10 after the shift, so R+0x2C =
                // 0xC00-10.
                if ((int)c.A0 < 0) {
                    c.A0 = c.A0 + 0x3F;
                }
                c.V0 = 0x2AAA0000; // hi
                c.V1 = p.ReadU32(c.S0 - 0x16);
                c.V0 = c.V0 | 0xAAAB;
                c.LO = (uint)((long)(int)c.V1 * (long)(int)c.V0);
                c.HI = (uint)(((long)(int)c.V1 * (long)(int)c.V0) >> 32);
                c.S3 = c.S3 - 0x40;
                c.S2 = c.S2 - 0x1;
                c.V0 = (uint)((int)c.A0 >> 6);
                c.V0 = 0x0 - c.V0;
                c.V1 = (uint)((int)c.V1 >> 31);
                p.WriteU32(c.S0 - 0xA, c.V0);
                c.V0 = c.HI;
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.V0 - c.V1;
                c.V0 = 0x0 - c.V0;
                c.V0 = c.V0 + 0xC00;
                p.WriteU32(c.S0 - 0x6, c.V0);
                c.RA = 0x801BE830;
                // R+0x20 and R+0x22 get the same random reload value 7..14; bytes R+0x04=0x80,
                // R+0x05=0, R+0x06=0x10; R+0x32=2 and R+0x26 takes entity +0x24, which is 0xC0
                // here.
                Random_rno3(c, m);
                c.V0 = c.V0 & 0x7;
                c.V0 = c.V0 + 0x7;
                p.WriteU16(c.S0 - 0x10, (ushort)(c.V0 & 0xFFFF));
                p.WriteU16(c.S0 - 0x12, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x80;
                p.WriteU8(c.S0 - 0x2E, (byte)(c.V0 & 0xFF));
                c.V0 = 0x10;
                p.WriteU8(c.S0 - 0x2C, (byte)(c.V0 & 0xFF));
                p.WriteU8(c.S0 - 0x2D, 0);
                c.V1 = p.ReadU16(c.S1 + 0x24);
                c.V0 = 0x2;
                p.WriteU16(c.S0, (ushort)(c.V0 & 0xFFFF));
                p.WriteU16(c.S0 - 0xC, (ushort)(c.V1 & 0xFFFF));
                // The loop ends after the 12th record, so S0 only advances between records.
                if (c.S2 == 0) break;
                c.S0 = c.S0 + 0x34;
            }
            // Entity +0x08 becomes 0x14000 with +0x80 = -512 for nonzero +0x30, or 0xFFFEC000
            // (-0x14000) with +0x80 = 512 otherwise; +0x0C is cleared.
            if (c.S4 != 0) {
                c.V0 = 0x10000;
                c.V0 = c.V0 | 0x4000;
                p.WriteU32(c.S1 + 0x8, c.V0);
                c.V0 = 0xFFFFFE00;  // -512
            } else {
                c.V0 = 0x10000;
                c.V0 = 0xFFFE0000;
                c.V0 = c.V0 | 0xC000;
                p.WriteU32(c.S1 + 0x8, c.V0);
                c.V0 = 0x200;
            }
            p.WriteU32(c.S1 + 0x80, c.V0);
            p.WriteU32(c.S1 + 0xC, 0);
        }
    } else if (c.V1 == c.V0) {
        // Step 1: +0x7C is decremented; when it reaches 0 the entity goes to 0x801B72C8 and the
        // particles are not updated on this call.
        c.V0 = p.ReadU16(c.S1 + 0x7C);
        c.V0 = c.V0 - 0x1;
        p.WriteU16(c.S1 + 0x7C, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V0 & 0xFFFF;
        if (c.V0 == 0) {
            c.A0 = c.S1;
            c.RA = 0x801BE8C8;
            Dispatcher.Call(c, m, 0x801B72C8);
        } else {
            // Movement runs only while +0x3C is set, which step 0 did; it is cleared at once if
            // bit 0x2000000 of the word at 0x80072F2C is clear.
            c.V0 = p.ReadU16(c.S1 + 0x3C);
            c.V1 = 0x2000000;
            if (c.V0 != 0) {
                c.V0 = 0x80070000; // hi
                c.V0 = p.ReadU32(c.V0 + 0x2F2C);
                c.V0 &= c.V1;
                if (c.V0 == 0) {
                    c.A0 = c.S1;
                    p.WriteU16(c.S1 + 0x3C, 0);
                } else {
                    c.A0 = c.S1;
                    // +0x08 grows by +0x80 each frame; S0 keeps +0x02 from before func_801B767C so
                    // the change it causes can be measured, and the absolute value is taken by the
                    // sign of the difference's low 16 bits.
                    c.V0 = p.ReadU32(c.S1 + 0x8);
                    c.V1 = p.ReadU32(c.S1 + 0x80);
                    c.S0 = p.ReadU16(c.S1 + 0x2);
                    c.V0 = c.V0 + c.V1;
                    p.WriteU32(c.S1 + 0x8, c.V0);
                    c.RA = 0x801BE910;
                    func_801B767C(c, m);
                    c.V0 = p.ReadU16(c.S1 + 0x2);
                    c.V1 = c.S0 - c.V0;
                    c.V0 = c.V1 << 16;
                    if ((int)c.V0 >= 0) {
                        c.S0 = c.V1;
                    } else {
                        c.S0 = c.V1;
                        c.S0 = 0x0 - c.V1;
                    }
                    // While +0x7C is above 16 that distance accumulates in +0x7E, with byte +0x46
                    // = +0x7E/2 and byte +0x47 = +0x7E/4 + 8; e.g. +0x7E = 20 gives 10 and 13. At
                    // 16 or below +0x3C is cleared.
                    c.V0 = p.ReadU16(c.S1 + 0x7C);
                    c.V0 = (uint)(c.V0 < 0x11U ? 1U : 0U);
                    if (c.V0 == 0) {
                        c.V0 = p.ReadU16(c.S1 + 0x7E);
                        c.V0 = c.S0 + c.V0;
                        p.WriteU16(c.S1 + 0x7E, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = p.ReadU16(c.S1 + 0x7E);
                        c.V1 = p.ReadU16(c.S1 + 0x7E);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 >> 2;
                        c.V1 = c.V1 + 0x8;
                        p.WriteU8(c.S1 + 0x46, (byte)(c.V0 & 0xFF));
                        p.WriteU8(c.S1 + 0x47, (byte)(c.V1 & 0xFF));
                    } else {
                        p.WriteU16(c.S1 + 0x3C, 0);
                    }
                    // With byte +0x48 nonzero and the halfword at 0x80072F76 still 0, it is set to
                    // 1 and 0x80072F78 to 8, and the routine whose address is stored at
                    // 0x80040000-0x379C is called with A0=0x3C, A1=4; a nonzero result doubles
                    // 0x80072F78 to 16. Either way the word at 0x80072F30 is incremented and +0x3C
                    // cleared, which skips this block on later frames.
                    c.V0 = p.ReadU8(c.S1 + 0x48);
                    if (c.V0 != 0) {
                        c.V1 = 0x80070000; // hi
                        c.V1 += 0x2F76;
                        c.V0 = p.ReadU16(c.V1 + 0x0);
                        if (c.V0 != 0) {
                            c.A0 = 0x3C;
                        } else {
                            c.A0 = 0x3C;
                            c.V0 = 0x1;
                            p.WriteU16(c.V1 + 0x0, (ushort)(c.V0 & 0xFFFF));
                            c.V1 = 0x80040000; // hi
                            c.V1 = p.ReadU32(c.V1 - 0x379C);
                            c.V0 = 0x8;
                            c.At = 0x80070000; // hi
                            p.WriteU16(c.At + 0x2F78, (ushort)(c.V0 & 0xFFFF));
                            c.A1 = 0x4;
                            c.RA = 0x801BE9C0;
                            Dispatcher.Call(c, m, c.V1);
                            if (c.V0 != 0) {
                                c.V0 = 0x80070000; // hi
                                c.V0 = p.ReadU16(c.V0 + 0x2F78);
                                c.V0 = c.V0 << 1;
                                c.At = 0x80070000; // hi
                                p.WriteU16(c.At + 0x2F78, (ushort)(c.V0 & 0xFFFF));
                            }
                        }
                        c.V1 = 0x80070000; // hi
                        c.V1 += 0x2F30;
                        c.V0 = p.ReadU32(c.V1 + 0x0);
                        c.V0 = c.V0 + 0x1;
                        p.WriteU32(c.V1 + 0x0, c.V0);
                        p.WriteU16(c.S1 + 0x3C, 0);
                    }
                }
            }
            // A2 = 0x8008700C + index*52, R+0x20 of the first record, so negative offsets reach
            // the earlier fields.
            c.A0 = 0x80080000; // hi
            c.A0 += 0x700C;
            c.V1 = p.ReadU32(c.S1 + 0x64);
            c.S2 = 0xC;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A2 = c.V0 + c.A0;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // R+0x12 and R+0x16 are the upper halfwords of the little-endian words at R+0x10
                // and R+0x14. Copying R+0x08/R+0x0A into them keeps the fractional low halves;
                // then R+0x18/R+0x1C add R+0x28/R+0x2C, R+0x10/R+0x14 add R+0x18/R+0x1C, and the
                // new upper halves go back to R+0x08/R+0x0A. Example: R+0x08=100, low half 0x8000,
                // R+0x18=0x18000 gives 0x660000, so R+0x08 becomes 102.
                c.V0 = p.ReadU16(c.A2 - 0x18);
                c.V1 = p.ReadU16(c.A2 - 0x16);
                c.A0 = p.ReadU32(c.A2 + 0x8);
                c.A1 = p.ReadU32(c.A2 + 0xC);
                p.WriteU16(c.A2 - 0xE, (ushort)(c.V0 & 0xFFFF));
                c.V0 = p.ReadU32(c.A2 - 0x8);
                p.WriteU16(c.A2 - 0xA, (ushort)(c.V1 & 0xFFFF));
                c.V1 = p.ReadU32(c.A2 - 0x4);
                c.V0 = c.V0 + c.A0;
                p.WriteU32(c.A2 - 0x8, c.V0);
                c.V0 = p.ReadU32(c.A2 - 0x10);
                c.A0 = p.ReadU32(c.A2 - 0x8);
                c.V1 = c.V1 + c.A1;
                p.WriteU32(c.A2 - 0x4, c.V1);
                c.V1 = p.ReadU32(c.A2 - 0xC);
                c.A1 = p.ReadU32(c.A2 - 0x4);
                c.V0 = c.V0 + c.A0;
                p.WriteU32(c.A2 - 0x10, c.V0);
                c.A0 = p.ReadU16(c.A2 - 0xE);
                c.V0 = p.ReadU16(c.A2);
                c.V1 = c.V1 + c.A1;
                p.WriteU32(c.A2 - 0xC, c.V1);
                c.V1 = p.ReadU16(c.A2 - 0xA);
                // The R+0x20 timer drops by one per frame; at 0 and while byte R+0x0C is nonzero,
                // R+0x0C and R+0x0D each lose 1, R+0x08 and R+0x0A grow by 1 when R+0x0C becomes
                // even, and the timer reloads from R+0x22. Starting from 4, the growth happens at
                // 2 and at 0.
                c.V0 = c.V0 - 0x1;
                p.WriteU16(c.A2, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.V0 << 16;
                p.WriteU16(c.A2 - 0x18, (ushort)(c.A0 & 0xFFFF));
                p.WriteU16(c.A2 - 0x16, (ushort)(c.V1 & 0xFFFF));
                if (c.V0 == 0) {
                    c.V0 = p.ReadU8(c.A2 - 0x14);
                    if (c.V0 != 0) {
                        c.V0 = p.ReadU8(c.A2 - 0x13);
                        c.V1 = p.ReadU8(c.A2 - 0x14);
                        c.V0 = c.V0 - 0x1;
                        c.V1 = c.V1 + 0xFF;
                        p.WriteU8(c.A2 - 0x14, (byte)(c.V1 & 0xFF));
                        c.V1 = c.V1 & 0x1;
                        p.WriteU8(c.A2 - 0x13, (byte)(c.V0 & 0xFF));
                        if (c.V1 == 0) {
                            c.V0 = p.ReadU16(c.A2 - 0x18);
                            c.V1 = p.ReadU16(c.A2 - 0x16);
                            c.V0 = c.V0 + 0x1;
                            c.V1 = c.V1 + 0x1;
                            p.WriteU16(c.A2 - 0x18, (ushort)(c.V0 & 0xFFFF));
                            p.WriteU16(c.A2 - 0x16, (ushort)(c.V1 & 0xFFFF));
                        }
                        c.V0 = p.ReadU16(c.A2 + 0x2);
                        p.WriteU16(c.A2, (ushort)(c.V0 & 0xFFFF));
                    }
                }
                // S2 counts the 12 records; A2 advances by 52 between them.
                c.S2 = c.S2 - 0x1;
                if (c.S2 == 0) break;
                c.A2 = c.A2 + 0x34;
            }
            c.A2 = c.A2 + 0x34;
        }
    }
    // Restores the five saved registers and RA from the 0x28-byte frame on every path.
    c.RA = p.ReadU32(c.SP + 0x24);
    c.S4 = p.ReadU32(c.SP + 0x20);
    c.S3 = p.ReadU32(c.SP + 0x1C);
    c.S2 = p.ReadU32(c.SP + 0x18);
    c.S1 = p.ReadU32(c.SP + 0x14);
    c.S0 = p.ReadU32(c.SP + 0x10);
    c.SP += 0x28;
    }

    /// <summary>
    /// Sets up and animates an entity described by a 20-byte entry at 0x80181BF0 + (+0x30)*20; e.g.
    /// +0x30 = 3 selects 0x80181C2C. On step 0 the entity is initialized with 0x80180920 and entry
    /// fields are copied in; on every call the entry's word at +0x10 goes to RNO3_AnimateEntity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_EntityRoomForeground(CpuContext c, IMemory m) {
    var p = (PSMemory)m;
    // Saves S0, S1 and RA in a 0x20-byte frame; S0 holds the entity and S1 the entry across both
    // calls.
    c.SP -= 0x20;
    p.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = c.A0;
    p.WriteU32(c.SP + 0x18, c.RA);
    p.WriteU32(c.SP + 0x14, c.S1);
    c.V1 = p.ReadU16(c.S0 + 0x30);
    c.A0 = p.ReadU16(c.S0 + 0x2C);
    // (v*4 + v)*4 gives v*20, the entry offset.
    c.V0 = c.V1 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 0x80180000; // hi
    c.V1 += 0x1BF0;
    c.S1 = c.V0 + c.V1;
    if (c.A0 == 0) {
        c.A0 = 0x80180000; // hi
        c.A0 += 0x920;
        c.RA = 0x801BEB64;
        RNO3_InitializeEntity(c, m);
        // Entry halfwords +0, +2, +4 and +6 go to entity +0x54, +0x24, +0x5A and +0x16; entry
        // bytes +8 and +0xA go to +0x19 and +0x18.
        c.V0 = p.ReadU16(c.S1 + 0x0);
        p.WriteU16(c.S0 + 0x54, (ushort)(c.V0 & 0xFFFF));
        c.V0 = p.ReadU16(c.S1 + 0x2);
        p.WriteU16(c.S0 + 0x24, (ushort)(c.V0 & 0xFFFF));
        c.V0 = p.ReadU16(c.S1 + 0x4);
        p.WriteU16(c.S0 + 0x5A, (ushort)(c.V0 & 0xFFFF));
        c.V0 = p.ReadU16(c.S1 + 0x6);
        p.WriteU16(c.S0 + 0x16, (ushort)(c.V0 & 0xFFFF));
        c.V0 = p.ReadU8(c.S1 + 0x8);
        p.WriteU8(c.S0 + 0x19, (byte)(c.V0 & 0xFF));
        c.V0 = p.ReadU8(c.S1 + 0xA);
        p.WriteU8(c.S0 + 0x18, (byte)(c.V0 & 0xFF));
        // The entry word at +0xC replaces the flags at +0x34 only when nonzero, so a zero leaves
        // +0x34 as it was after RNO3_InitializeEntity.
        c.V0 = p.ReadU32(c.S1 + 0xC);
        if (c.V0 != 0) {
            p.WriteU32(c.S0 + 0x34, c.V0);
        }
        // For +0x30 of 5 or more, +0x1E is set to 0x800 and bit 0x4 is ORed into byte +0x19 after
        // the entry's byte was copied there.
        c.V0 = p.ReadU16(c.S0 + 0x30);
        c.V0 = (uint)(c.V0 < 0x5U ? 1 : 0);
        c.V1 = 0x800;
        if (c.V0 == 0) {
            c.V0 = p.ReadU8(c.S0 + 0x19);
            p.WriteU16(c.S0 + 0x1E, (ushort)(c.V1 & 0xFFFF));
            c.V0 = c.V0 | 0x4;
            p.WriteU8(c.S0 + 0x19, (byte)(c.V0 & 0xFF));
        }
    }
    // Runs on every step, not only step 0, so the entity keeps animating; A0 is the entry's +0x10
    // word and A1 the entity.
    c.A0 = p.ReadU32(c.S1 + 0x10);
    c.A1 = c.S0;
    c.RA = 0x801BEBF0;
    RNO3_AnimateEntity(c, m);
    c.RA = p.ReadU32(c.SP + 0x18);
    c.S1 = p.ReadU32(c.SP + 0x14);
    c.S0 = p.ReadU32(c.SP + 0x10);
    c.SP += 0x20;
    }
}
