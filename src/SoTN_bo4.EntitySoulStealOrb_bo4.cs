/*
 * Two per-frame entity handlers that run on an emulated CPU context (`c`) and memory (`m`), each
 * taking the entity address in A0 and branching on the halfword at entity+44: 0 runs one-time
 * setup, 1 runs the per-frame update, and any other value only restores saved registers. Setup
 * asks a function pointer held in memory for a slot index and stores it at entity+100; later
 * frames find that slot's 52-byte record by computing `index * 52` from a fixed base.
 * `EntitySoulStealOrb_bo4` steers one entity toward the entity at a fixed address and rewrites one
 * record from a frame table. `EntityEnemyBlood_bo4` fills twelve consecutive records with
 * randomized particles and advances them each frame. In both methods, a failed slot request or the
 * end of the entity's life leads to a dispatcher call with the entity as argument.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo4
{
    /// <summary>
    /// Saves S1, RA and S0 on a 32-byte stack frame and restores them at L3, so every path,
    /// including the early exits, leaves the stack pointer and those registers as it found them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySoulStealOrb_bo4(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32(c.SP + 20, c.S1);
        // The entity pointer is kept in S1 because each later call overwrites A0.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        // Step value: 0 falls through to setup, 1 jumps to L0 with V1 = 16, and any other value
        // goes straight to L3.
        c.V1 = mem.ReadU16(c.S1 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V1 = 16;
                goto L0;
            }
            c.V1 = 16;
            goto L3;
        }
        // Calls the function pointer stored at a fixed address with A0 = 4 and A1 = 1; only the
        // low 16 bits of the result are kept, sign-extended, and -1 marks a failed request.
        c.A0 = 4;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = 1;
        c.RA = 2149322276;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)(c.V0 << 16);
        c.S0 = (uint)(((int)c.V0) >> 16);
        c.V0 = 0xffffffff;
        // On failure, L1 hands the entity to the dispatcher call and the method returns without
        // running setup.
        if (c.S0 == c.V0) goto L1;
        c.A0 = 2149056512;
        c.A0 += 944;
        c.RA = 2149322312;
        InitializeEntity_bo4(c, m);
        c.A0 = c.S1;
        c.A1 = 2147942400;
        c.A1 += 13272;
        // The shifts and adds compute S0 * 52, the record stride: for slot 3, 3 -> 6 -> 9 -> 36 ->
        // 39 -> 156.
        c.V0 = (uint)(c.S0 << 1);
        c.V0 += c.S0;
        c.V0 = (uint)(c.V0 << 2);
        c.V0 += c.S0;
        c.V0 = (uint)(c.V0 << 2);
        c.V1 = 8;
        c.At = 2148007936;
        c.At += c.V0;
        // Writes 8 to this slot's halfword at record offset 50; each update later writes 0 to the
        // same halfword through S0 + 50.
        mem.WriteU16(c.At + 28702, (ushort)c.V1);
        c.V0 = mem.ReadU32(c.S1 + 52);
        c.V1 = 8388608;
        mem.WriteU32(c.S1 + 100, c.S0);
        mem.WriteU16(c.S1 + 84, (ushort)0);
        c.V0 = c.V0 | c.V1;
        // ORs bit 0x800000 into the flags word at +52, keeping the bits already set.
        mem.WriteU32(c.S1 + 52, c.V0);
        c.RA = 2149322388;
        // A0 is this entity and A1 is the fixed address loaded just above; the returned angle is
        // kept in S0.
        GetAngleBetweenEntities_bo4(c, m);
        c.S0 = c.V0;
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 6);
        c.A0 = 2147942400;
        c.A0 = (uint)(short)mem.ReadU16(c.A0 + 13274);
        // A2 is 1 when +6 is below 113, and V1 is 1 when +2 is below the target's +2. A1 ends up
        // equal to A2 when the entity's +2 is less, else to A2 ^ 1, which picks which way the
        // random offset goes.
        c.A2 = (uint)(((int)c.V1 < 113) ? 1 : 0);
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 2);
        c.V1 = (uint)(((int)c.V1 < (int)c.A0) ? 1 : 0);
        if (c.V1 == 0)
        {
            c.A1 = c.A2 ^ 1;
        }
        else
        {
            c.A1 = c.A2 ^ 1;
            c.A1 = c.A2;
        }
        c.V0 = c.A1 & 0xffff;
        if (c.V0 != 0)
        {
            c.RA = 2149322452;
            // `Random & 7` picks one of eight halfwords at the table; the offset is subtracted
            // from the angle here and added in the else branch.
            Random_bo4(c, m);
            c.V0 = c.V0 & 0x7;
            c.V0 = (uint)(c.V0 << 1);
            c.At = 2149056512;
            c.At += c.V0;
            c.V0 = mem.ReadU16(c.At + 4288);
            c.V0 = c.S0 - c.V0;
        }
        else
        {
            c.RA = 2149322488;
            Random_bo4(c, m);
            c.V0 = c.V0 & 0x7;
            c.V0 = (uint)(c.V0 << 1);
            c.At = 2149056512;
            c.At += c.V0;
            c.V0 = mem.ReadU16(c.At + 4288);
            c.V0 = c.V0 + c.S0;
        }
        // Initial state: heading at +124, +128 = 1024, +126 = 0 and +60 cleared; all three values
        // are raised toward their caps in the update.
        mem.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = 1024;
        mem.WriteU16(c.S1 + 128, (ushort)c.V0);
        mem.WriteU16(c.S1 + 126, (ushort)0);
        mem.WriteU16(c.S1 + 60, (ushort)0);
        goto L3;
      // Counts frames at +130; when the count reaches 16 (V1), +60 is set to 1.
      L0:
        c.V0 = mem.ReadU16(c.S1 + 130);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 130, (ushort)c.V0);
        c.V0 = (uint)(c.V0 << 16);
        c.V0 = (uint)(((int)c.V0) >> 16);
        if (c.V0 != c.V1)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            mem.WriteU16(c.S1 + 60, (ushort)c.V0);
        }
        // A nonzero byte at +72 ends the entity. If the global halfword at the fixed address is 0,
        // that halfword is first set to 1 and 8 is stored beside it.
        c.V0 = mem.ReadU8(c.S1 + 72);
        if (c.V0 == 0) goto L2;
        c.V1 = 2147942400;
        c.V1 += 12150;
        c.V0 = mem.ReadU16(c.V1);
        if (c.V0 != 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            mem.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = 8;
            c.At = 2147942400;
            mem.WriteU16(c.At + 12152, (ushort)c.V0);
        }
      // Shared exit: calls the dispatcher with the entity in A0 and returns.
      L1:
        c.A0 = c.S1;
        c.RA = 2149322640;
        Dispatcher.Call(c, m, 2149293524);
        goto L3;
      L2:
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 26);
        c.V0 = (uint)(((int)c.V0 < 256) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S1 + 28);
            c.V0 = c.V0 + 16;
            mem.WriteU16(c.S1 + 28, (ushort)c.V0);
            mem.WriteU16(c.S1 + 26, (ushort)c.V0);
        }
        // +126 grows by 2 per frame until it reaches 512, and +128 by 4 until it reaches 2048.
        c.V0 = mem.ReadU16(c.S1 + 126);
        c.V0 = (uint)((c.V0 < 512) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S1 + 126);
            c.V0 = c.V0 + 2;
            mem.WriteU16(c.S1 + 126, (ushort)c.V0);
        }
        c.V0 = mem.ReadU16(c.S1 + 128);
        c.V0 = (uint)((c.V0 < 2048) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S1 + 128);
            c.V0 = c.V0 + 4;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
        }
        c.A1 = 2147942400;
        c.A1 += 13272;
        c.A0 = c.S1;
        c.RA = 2149322776;
        // Angle to the target is re-measured each frame and passed with +126 and +124 to
        // GetNormalizedAngle_bo4; the result becomes the new heading at +124.
        GetAngleBetweenEntities_bo4(c, m);
        c.A0 = mem.ReadU16(c.S1 + 126);
        c.A1 = mem.ReadU16(c.S1 + 124);
        c.A2 = c.V0 & 0xffff;
        c.RA = 2149322792;
        GetNormalizedAngle_bo4(c, m);
        c.A1 = mem.ReadU16(c.S1 + 128);
        c.A0 = c.V0 & 0xffff;
        mem.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.RA = 2149322808;
        // The new heading and the speed at +128 go to UnkEntityFunc0_bo4, and MoveEntity_bo4 then
        // moves the entity.
        UnkEntityFunc0_bo4(c, m);
        c.A0 = c.S1;
        c.RA = 2149322816;
        MoveEntity_bo4(c, m);
        c.A0 = 2149056512;
        c.A0 += 4400;
        // S0 = fixed base + slot * 52, the same slot record that setup wrote at offset 50.
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.A1 = c.S1;
        c.V0 = (uint)(c.V1 << 1);
        c.V0 += c.V1;
        c.V0 = (uint)(c.V0 << 2);
        c.V0 += c.V1;
        c.V0 = (uint)(c.V0 << 2);
        c.V1 = 2148007936;
        c.V1 += 28652;
        c.S0 = c.V0 + c.V1;
        c.RA = 2149322868;
        AnimateEntity_bo4(c, m);
        c.V0 = 24;
        mem.WriteU16(c.S0 + 26, (ushort)c.V0);
        c.V0 = 404;
        mem.WriteU16(c.S0 + 14, (ushort)c.V0);
        // +86 is used as a 1-based index into eight-halfword rows of the table: +86 = 3 gives (24
        // - 8) * 2 = 32 bytes, that is, entries 16 to 23.
        c.V0 = mem.ReadU16(c.S1 + 86);
        c.V1 = 2149056512;
        c.V1 += 4304;
        c.V0 = (uint)(c.V0 << 3);
        c.V0 = c.V0 - 8;
        c.V0 = c.V0 & 0xffff;
        c.V0 = (uint)(c.V0 << 1);
        c.V0 += c.V1;
        // The first two entries are offsets from the entity's +2 and +6. The next two are added on
        // top of those sums, and each result is written to two record fields.
        c.V1 = mem.ReadU16(c.S1 + 2);
        c.A0 = mem.ReadU16(c.V0);
        c.V0 += 2;
        c.V1 = c.V1 + c.A0;
        mem.WriteU16(c.S0 + 32, (ushort)c.V1);
        mem.WriteU16(c.S0 + 8, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S1 + 6);
        c.A0 = mem.ReadU16(c.V0);
        c.V0 += 2;
        c.V1 = c.V1 + c.A0;
        mem.WriteU16(c.S0 + 22, (ushort)c.V1);
        mem.WriteU16(c.S0 + 10, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S0 + 8);
        c.A0 = mem.ReadU16(c.V0);
        c.V0 += 2;
        c.V1 = c.V1 + c.A0;
        mem.WriteU16(c.S0 + 44, (ushort)c.V1);
        mem.WriteU16(c.S0 + 20, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S0 + 10);
        c.A0 = mem.ReadU16(c.V0);
        c.V0 += 2;
        c.V1 = c.V1 + c.A0;
        mem.WriteU16(c.S0 + 46, (ushort)c.V1);
        mem.WriteU16(c.S0 + 34, (ushort)c.V1);
        // Entries 4 to 7 contribute only their low byte, each copied into two byte fields of the
        // record.
        c.V1 = mem.ReadU8(c.V0);
        c.V0 += 2;
        mem.WriteU8(c.S0 + 36, (byte)c.V1);
        mem.WriteU8(c.S0 + 12, (byte)c.V1);
        c.V1 = mem.ReadU8(c.V0);
        c.V0 += 2;
        mem.WriteU8(c.S0 + 25, (byte)c.V1);
        mem.WriteU8(c.S0 + 13, (byte)c.V1);
        c.V1 = mem.ReadU8(c.V0);
        mem.WriteU8(c.S0 + 48, (byte)c.V1);
        mem.WriteU8(c.S0 + 24, (byte)c.V1);
        c.V0 = mem.ReadU8(c.V0 + 2);
        mem.WriteU8(c.S0 + 49, (byte)c.V0);
        mem.WriteU8(c.S0 + 37, (byte)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 36);
        mem.WriteU16(c.S0 + 38, (ushort)c.V0);
        mem.WriteU16(c.S0 + 50, (ushort)0);
      // Restores the saved registers and the stack pointer for every path.
      L3:
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Uses a 40-byte frame that saves S0 to S4 and RA, all restored at L6; S1 holds the entity
    /// pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityEnemyBlood_bo4(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 40;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 36, c.RA);
        mem.WriteU32(c.SP + 32, c.S4);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 16, c.S0);
        // Step 0 runs setup, step 1 jumps to L2, and any other value goes straight to L6.
        c.V1 = mem.ReadU16(c.S1 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            if (c.V1 != c.V0) goto L6;
            goto L2;
        }
        // Requests a slot with A0 = 17 and A1 = 12 through another stored function pointer; -1
        // jumps to L3 and ends the entity.
        c.A0 = 17;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14368);
        c.A1 = 12;
        c.RA = 2149323204;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)(c.V0 << 16);
        c.S2 = (uint)(((int)c.V0) >> 16);
        c.V0 = 0xffffffff;
        if (c.S2 == c.V0) goto L3;
        c.A0 = 2149056512;
        c.A0 += 944;
        // S3 starts at 768 and drops by 64 per particle; S2 counts the 12 particles; S4 keeps +48
        // and selects which way they go.
        c.S3 = 768;
        c.RA = 2149323240;
        InitializeEntity_bo4(c, m);
        c.A0 = 2148007936;
        c.A0 += 28702;
        c.V0 = (uint)(c.S2 << 1);
        c.V0 += c.S2;
        c.V0 = (uint)(c.V0 << 2);
        c.V0 += c.S2;
        mem.WriteU32(c.S1 + 100, c.S2);
        c.S2 = 12;
        c.V0 = (uint)(c.V0 << 2);
        // S0 points at offset 50 of the slot's first record, so the negative offsets below address
        // fields inside that record.
        c.S0 = c.V0 + c.A0;
        c.S4 = mem.ReadU16(c.S1 + 48);
        c.V0 = 1;
        mem.WriteU16(c.S1 + 60, (ushort)c.V0);
        c.V0 = 48;
        // +124 = 48 is the lifetime in frames; L2 decrements it.
        mem.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = 8;
        mem.WriteU8(c.S1 + 71, (byte)c.V0);
        c.V0 = 192;
        mem.WriteU16(c.S1 + 36, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S1 + 52);
        c.V1 = 8388608;
        mem.WriteU16(c.S1 + 84, (ushort)0);
        mem.WriteU8(c.S1 + 70, (byte)0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 52, c.V0);
        // One pass per record, 12 passes at a stride of 52 bytes, with Interrupts.Poll called at
        // the start of each pass.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.RA = 2149323348;
            Random_bo4(c, m);
            // `(Random & 7) - 5` gives offsets from -5 to +2 around the entity's +2 and +6.
            c.V0 = c.V0 & 0x7;
            c.V1 = mem.ReadU16(c.S1 + 2);
            c.V0 = c.V0 - 5;
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.S0 - 42, (ushort)c.V1);
            c.RA = 2149323372;
            Random_bo4(c, m);
            c.V1 = 4;
            c.V0 = c.V0 & 0x7;
            c.A0 = mem.ReadU16(c.S1 + 6);
            c.V0 = c.V0 - 5;
            mem.WriteU32(c.S0 - 34, 0);
            mem.WriteU32(c.S0 - 30, 0);
            mem.WriteU8(c.S0 - 38, (byte)c.V1);
            mem.WriteU8(c.S0 - 37, (byte)c.V1);
            c.A0 = c.A0 + c.V0;
            // With S4 nonzero the first argument is S3 + 3264, which runs 4032, 3968, ... down to
            // 3328; with S4 zero it is 2880 - S3, which runs 2112 up to 2816.
            if (c.S4 == 0)
            {
                mem.WriteU16(c.S0 - 40, (ushort)c.A0);
            }
            else
            {
                mem.WriteU16(c.S0 - 40, (ushort)c.A0);
                c.RA = 2149323424;
                Random_bo4(c, m);
                c.A0 = c.S3 + 3264;
                goto L0;
            }
            c.RA = 2149323440;
            Random_bo4(c, m);
            c.A0 = 2880;
            c.A0 = c.A0 - c.S3;
          L0:
            c.V0 = c.V0 & 0xf;
            c.V0 = (uint)(c.V0 << 4);
            c.A1 = c.V0 + 384;
            c.RA = 2149323464;
            UnkEntityFunc0_bo4(c, m);
            // The entity's words at +8 and +12, as they stand after the call, seed the record's
            // two running sums.
            c.V0 = mem.ReadU32(c.S1 + 8);
            mem.WriteU32(c.S0 - 26, c.V0);
            c.V0 = mem.ReadU32(c.S1 + 12);
            c.A0 = mem.ReadU32(c.S0 - 26);
            // Adding 63 before the shift makes `>> 6` divide a negative +8 by 64 rounding toward
            // zero; the negated quotient is stored at -10.
            if (((int)c.A0) >= 0)
            {
                mem.WriteU32(c.S0 - 22, c.V0);
            }
            else
            {
                mem.WriteU32(c.S0 - 22, c.V0);
                c.A0 = c.A0 + 63;
            }
            // The multiply by 0x2AAAAAAB takes the high word, shifts it by 3 and subtracts the
            // sign bit, giving +12 / 48 rounded toward zero; the stored value is 3072 minus that,
            // so 96000 gives 3072 - 2000 = 1072.
            c.V0 = 715784192;
            c.V1 = mem.ReadU32(c.S0 - 22);
            c.V0 = c.V0 | 0xaaab;
            {
                long __prod = (long)((int)c.V1) * (long)((int)c.V0);
                c.LO = (uint)__prod;
                c.HI = (uint)((ulong)__prod >> 32);
            }
            c.S3 = c.S3 - 64;
            c.S2 = c.S2 - 1;
            c.V0 = (uint)(((int)c.A0) >> 6);
            c.V0 = 0 - c.V0;
            c.V1 = (uint)(((int)c.V1) >> 31);
            mem.WriteU32(c.S0 - 10, c.V0);
            c.V0 = c.HI;
            c.V0 = (uint)(((int)c.V0) >> 3);
            c.V0 = c.V0 - c.V1;
            c.V0 = 0 - c.V0;
            c.V0 = c.V0 + 3072;
            mem.WriteU32(c.S0 - 6, c.V0);
            c.RA = 2149323568;
            // A random reload value from 7 to 14 is written to both the countdown and its reset
            // copy.
            Random_bo4(c, m);
            c.V0 = c.V0 & 0x7;
            c.V0 = c.V0 + 7;
            mem.WriteU16(c.S0 - 16, (ushort)c.V0);
            mem.WriteU16(c.S0 - 18, (ushort)c.V0);
            c.V0 = 128;
            mem.WriteU8(c.S0 - 46, (byte)c.V0);
            c.V0 = 16;
            mem.WriteU8(c.S0 - 44, (byte)c.V0);
            mem.WriteU8(c.S0 - 45, (byte)0);
            c.V1 = mem.ReadU16(c.S1 + 36);
            c.V0 = 2;
            mem.WriteU16(c.S0, (ushort)c.V0);
            if (c.S2 == 0)
            {
                mem.WriteU16(c.S0 - 12, (ushort)c.V1);
                break;
            }
            mem.WriteU16(c.S0 - 12, (ushort)c.V1);
            c.S0 = c.S0 + 52;
        }
        // Sets +8 to 81920 with +128 = -512, or -81920 with +128 = 512. Since +128 is added to +8
        // on moving frames, +8 reaches zero after 160 of them.
        if (c.S4 == 0)
        {
            c.V0 = 65536;
        }
        else
        {
            c.V0 = 65536;
            c.V0 = c.V0 | 16384;
            mem.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 4294966784;
            goto L1;
        }
        c.V0 = 4294836224;
        c.V0 = c.V0 | 49152;
        mem.WriteU32(c.S1 + 8, c.V0);
        c.V0 = 512;
      L1:
        mem.WriteU32(c.S1 + 128, c.V0);
        mem.WriteU32(c.S1 + 12, 0);
        goto L6;
      // Decrements the lifetime; when it hits 0, L3 calls the dispatcher to end the entity.
      L2:
        c.V0 = mem.ReadU16(c.S1 + 124);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = c.V0 & 0xffff;
        if (c.V0 != 0) goto L4;
      L3:
        c.A0 = c.S1;
        c.RA = 2149323720;
        Dispatcher.Call(c, m, 2149293524);
        goto L6;
      // Movement runs only while +60 is set and bit 0x2000000 of the global word is set. A clear
      // bit clears +60 at once.
      L4:
        c.V0 = mem.ReadU16(c.S1 + 60);
        if (c.V0 == 0)
        {
            c.V1 = 33554432;
        }
        else
        {
            c.V1 = 33554432;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 12076);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.V0 = mem.ReadU32(c.S1 + 8);
                c.V1 = mem.ReadU32(c.S1 + 128);
                // Saves +2 before MoveEntity_bo4 and takes the absolute 16-bit change afterwards,
                // with the sign tested after shifting it to the top.
                c.S0 = mem.ReadU16(c.S1 + 2);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S1 + 8, c.V0);
                c.RA = 2149323792;
                MoveEntity_bo4(c, m);
                c.V0 = mem.ReadU16(c.S1 + 2);
                c.V1 = c.S0 - c.V0;
                c.V0 = (uint)(c.V1 << 16);
                if (((int)c.V0) >= 0)
                {
                    c.S0 = c.V1;
                }
                else
                {
                    c.S0 = c.V1;
                    c.S0 = 0 - c.V1;
                }
                // With more than 16 frames left, the change accumulates into +126, and the bytes
                // +70 and +71 become +126 / 2 and +126 / 4 + 8. Otherwise +60 is cleared.
                c.V0 = mem.ReadU16(c.S1 + 124);
                c.V0 = (uint)((c.V0 < 17) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.S1 + 126);
                    c.V0 = c.S0 + c.V0;
                    mem.WriteU16(c.S1 + 126, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 126);
                    c.V1 = mem.ReadU16(c.S1 + 126);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 >> 2;
                    c.V1 = c.V1 + 8;
                    mem.WriteU8(c.S1 + 70, (byte)c.V0);
                    mem.WriteU8(c.S1 + 71, (byte)c.V1);
                }
                else
                {
                    mem.WriteU16(c.S1 + 60, (ushort)0);
                }
                // A zero byte at +72 jumps to L5 and leaves +60 set.
                c.V0 = mem.ReadU8(c.S1 + 72);
                if (c.V0 == 0) goto L5;
                c.V1 = 2147942400;
                c.V1 += 12150;
                c.V0 = mem.ReadU16(c.V1);
                if (c.V0 != 0)
                {
                    c.A0 = 60;
                }
                else
                {
                    c.A0 = 60;
                    c.V0 = 1;
                    mem.WriteU16(c.V1, (ushort)c.V0);
                    c.V1 = 2147745792;
                    c.V1 = mem.ReadU32(c.V1 - 14236);
                    c.V0 = 8;
                    c.At = 2147942400;
                    mem.WriteU16(c.At + 12152, (ushort)c.V0);
                    c.A1 = 4;
                    c.RA = 2149323968;
                    // Calls the stored function pointer with A0 = 60 and A1 = 4; a nonzero result
                    // doubles the global halfword just set to 8.
                    Dispatcher.Call(c, m, c.V1);
                    if (c.V0 != 0)
                    {
                        c.V0 = 2147942400;
                        c.V0 = mem.ReadU16(c.V0 + 12152);
                        c.V0 = (uint)(c.V0 << 1);
                        c.At = 2147942400;
                        mem.WriteU16(c.At + 12152, (ushort)c.V0);
                    }
                }
                // Increments a global 32-bit counter once per frame that reaches this point.
                c.V1 = 2147942400;
                c.V1 += 12080;
                c.V0 = mem.ReadU32(c.V1);
                c.V0 = c.V0 + 1;
                mem.WriteU32(c.V1, c.V0);
            }
            mem.WriteU16(c.S1 + 60, (ushort)0);
        }
      // A2 points 18 bytes before offset 50 of each record, so A2 - 24 is the record's first
      // halfword, written during setup.
      L5:
        c.A0 = 2148007936;
        c.A0 += 28684;
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.S2 = 12;
        c.V0 = (uint)(c.V1 << 1);
        c.V0 += c.V1;
        c.V0 = (uint)(c.V0 << 2);
        c.V0 += c.V1;
        c.V0 = (uint)(c.V0 << 2);
        c.A2 = c.V0 + c.A0;
        while (true)
        {
            Interrupts.Poll(c, m);
            // The pair at -24 and -22 is copied to -14 and -10. The per-record additions at +8 and
            // +12 are added into the sums at -8 and -4, which are then added into -16 and -12.
            c.V0 = mem.ReadU16(c.A2 - 24);
            c.V1 = mem.ReadU16(c.A2 - 22);
            c.A0 = mem.ReadU32(c.A2 + 8);
            c.A1 = mem.ReadU32(c.A2 + 12);
            mem.WriteU16(c.A2 - 14, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.A2 - 8);
            mem.WriteU16(c.A2 - 10, (ushort)c.V1);
            c.V1 = mem.ReadU32(c.A2 - 4);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.A2 - 8, c.V0);
            c.V0 = mem.ReadU32(c.A2 - 16);
            c.A0 = mem.ReadU32(c.A2 - 8);
            c.V1 = c.V1 + c.A1;
            mem.WriteU32(c.A2 - 4, c.V1);
            c.V1 = mem.ReadU32(c.A2 - 12);
            c.A1 = mem.ReadU32(c.A2 - 4);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.A2 - 16, c.V0);
            c.A0 = mem.ReadU16(c.A2 - 14);
            c.V0 = mem.ReadU16(c.A2);
            c.V1 = c.V1 + c.A1;
            mem.WriteU32(c.A2 - 12, c.V1);
            c.V1 = mem.ReadU16(c.A2 - 10);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.A2, (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            mem.WriteU16(c.A2 - 24, (ushort)c.A0);
            // When the countdown at A2 reaches 0 and the byte at -20 is still nonzero, -20 and -19
            // each drop by 1 and the countdown is reloaded from A2 + 2.
            if (c.V0 == 0)
            {
                mem.WriteU16(c.A2 - 22, (ushort)c.V1);
                c.V0 = mem.ReadU8(c.A2 - 20);
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU8(c.A2 - 19);
                    c.V1 = mem.ReadU8(c.A2 - 20);
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 + 255;
                    mem.WriteU8(c.A2 - 20, (byte)c.V1);
                    c.V1 = c.V1 & 0x1;
                    // Only when -20 becomes even are -24 and -22 bumped by 1: starting from 4, the
                    // expiries give 3, 2 (bump), 1, 0 (bump).
                    if (c.V1 != 0)
                    {
                        mem.WriteU8(c.A2 - 19, (byte)c.V0);
                    }
                    else
                    {
                        mem.WriteU8(c.A2 - 19, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.A2 - 24);
                        c.V1 = mem.ReadU16(c.A2 - 22);
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 + 1;
                        mem.WriteU16(c.A2 - 24, (ushort)c.V0);
                        mem.WriteU16(c.A2 - 22, (ushort)c.V1);
                    }
                    c.V0 = mem.ReadU16(c.A2 + 2);
                    mem.WriteU16(c.A2, (ushort)c.V0);
                }
            }
            else
            {
                mem.WriteU16(c.A2 - 22, (ushort)c.V1);
            }
            c.S2 = c.S2 - 1;
            if (c.S2 == 0) break;
            c.A2 = c.A2 + 52;
        }
        c.A2 = c.A2 + 52;
      // Restores S0 to S4, RA and the stack pointer for every path.
      L6:
        c.RA = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 40;
    }
}
