/*
 * Creates and runs short-lived effect entities on an emulated MIPS register set (CpuContext) over
 * memory cast to PSMemory. Arguments arrive in A0–A3 and at the caller's SP+0x10 onward, and
 * callee-saved registers are spilled to a frame carved from SP and restored before return. Two
 * spawners allocate a row of entities next to a source entity and fill in their fields. Two update
 * routines use the halfword at +0x2C as a step: zero means first call, which sets the entity up,
 * and later calls count frames in +0x52 until the entity is destroyed. EntityOlroxDrool links an
 * entity to a list of nodes, moves it, and calls EntityExplosionVariantsSpawner once on a collider
 * hit. UnkCollisionFunc5 advances a shared object's motion and returns a flag in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
  public static partial class SoTN_rwrp
  {

    /// <summary>
    /// Spawns up to 255 entities in a row beside the source entity in A0; A1 low byte is the count,
    /// A2 low byte goes to +0x30, A3 is an offset added to source +0x02, and three stack arguments
    /// give a +0x06 offset, a base index and a per-entity step.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariantsSpawner_rwrp(CpuContext c, IMemory m)
    {
      PSMemory mem = (PSMemory)m; // native memory backend

      // A 0x40-byte frame puts the caller's stack arguments at SP+0x50, +0x54 and +0x58, which is
      // where the three extra arguments are read from.
      c.SP -= 0x00000040;
      c.V1 = mem.ReadU32(c.SP + 0x00000050);
      // S0–S7, FP and RA are saved here and restored in the epilogue, so the caller sees them
      // unchanged.
      mem.WriteU32(c.SP + 0x00000024, c.S3); //sw
      c.S3 = c.A0;
      mem.WriteU32(c.SP + 0x00000018, c.S0); //sw
      c.S0 = 0x00000000;
      mem.WriteU32(c.SP + 0x00000028, c.S4); //sw
      c.S4 = c.A1;
      mem.WriteU32(c.SP + 0x00000034, c.S7); //sw
      mem.WriteU32(c.SP + 0x0000003C, c.RA); //sw
      mem.WriteU32(c.SP + 0x00000038, c.FP); //sw
      mem.WriteU32(c.SP + 0x00000030, c.S6); //sw
      mem.WriteU32(c.SP + 0x0000002C, c.S5); //sw
      mem.WriteU32(c.SP + 0x00000020, c.S2); //sw
      mem.WriteU32(c.SP + 0x0000001C, c.S1); //sw
      // FP becomes source +0x06 plus the first stack argument, and A0 (later S1) becomes source
      // +0x02 plus A3; these are the starting values written into each new entity.
      c.V0 = mem.ReadU16(c.S3 + 0x00000006);
      c.S2 = mem.ReadU8(c.SP + 0x00000054);
      c.FP = c.V0 + c.V1;
      c.V0 = mem.ReadU16(c.S3 + 0x00000002);
      c.V1 = mem.ReadU32(c.SP + 0x00000058);
      c.A0 = c.V0 + c.A3;
      // Only the low byte of A1 counts, so a count of 0 (or any multiple of 256) spawns nothing.
      c.V0 = c.S4 & 0x000000FF;
      if ((int)c.V0 <= 0x00000000)
      {
        c.S7 = c.A2;
      }
      else
      {
        c.S7 = c.A2;
        // S5 = 0x8007A958; each pass hands AllocEntity_rwrp the range from S5 to S5+0x1780.
        c.S5 = 0x80080000; // lui $s5, 32776
        c.S5 = unchecked(c.S5 - 0x000056A8);
        // The step is the low 16 bits of the third stack argument, sign-extended; for example
        // 0xFFF0 gives -16, so entities get +0x02 values x, x-16, x-32.
        c.V0 = c.V1 << 0x00000010;
        c.S6 = unchecked((uint)((int)c.V0 >> 0x00000010)); //sra
        c.S1 = c.A0;
        while (true)
        {
          // Polled once per spawn so interrupts are serviced during long runs.
          Interrupts.Poll(c, m);
          c.A0 = c.S5;
          c.A1 = unchecked(c.S5 + 0x00001780);
          c.RA = 0x80191620;
          AllocEntity_rwrp(c, m);
          c.A0 = c.V0;
          // A null allocation skips setup but still counts as one pass, so a full pool yields
          // fewer entities than requested.
          if (c.A0 == 0x00000000)
          {
            c.V0 = 0x00000014;
          }
          else
          {
            c.V0 = 0x00000014;
            mem.WriteU16(c.A0 + 0x00000026, (ushort)c.V0);
            c.V0 = 0x80190000; // lui $v0, 32793
            c.V0 = unchecked(c.V0 + 0x000017B8);
            mem.WriteU32(c.A0 + 0x00000028, c.V0);
            c.V0 = c.S7 & 0x000000FF;
            mem.WriteU16(c.A0 + 0x00000030, (ushort)c.V0);
            // Byte +0x94 gets base index plus loop index; EntityExplosionVariants later reads it
            // to pick a word from the table at 0x80181020.
            c.V0 = c.S2 + c.S0;
            mem.WriteU8(c.A0 + 0x00000094, (byte)c.V0);
            c.V0 = c.S2 + c.S0;
            c.V0 = c.V0 << 0x00000001;
            mem.WriteU16(c.A0 + 0x00000002, (ushort)c.S1);
            mem.WriteU16(c.A0 + 0x00000006, (ushort)c.FP);
            c.At = 0x80180000; // lui $at, 32792
            // The same sum, doubled, indexes halfwords at 0x80180FE8; for base 3 and loop index 0
            // that is 6, reading 0x80180FEE into +0x1A and +0x1C.
            c.At = unchecked(c.At + (uint)((int)c.V0)); //addu
            c.V1 = mem.ReadU16(c.At + 0x00000FE8);
            c.V0 = 0x00000003;
            mem.WriteU8(c.A0 + 0x00000019, (byte)c.V0);
            mem.WriteU16(c.A0 + 0x0000001A, (ushort)c.V1);
            mem.WriteU16(c.A0 + 0x0000001C, (ushort)c.V1);
            // Each child's +0x24 is the source's +0x24 plus one.
            c.V0 = mem.ReadU16(c.S3 + 0x00000024);
            c.V0 = c.V0 + 0x00000001;
            mem.WriteU16(c.A0 + 0x00000024, (ushort)c.V0);
          }
          c.S0 = c.S0 + 0x00000001;
          c.V0 = c.S4 & 0x000000FF;
          // Signed compare after the increment, so loop indices run 0 through count-1.
          c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1u : 0u); // slt

          if (c.V0 == 0x00000000) break;
          c.S1 = c.S1 + c.S6;
        }

        c.S1 = c.S1 + c.S6;
      }

      c.RA = mem.ReadU32(c.SP + 0x0000003C);
      c.FP = mem.ReadU32(c.SP + 0x00000038);
      c.S7 = mem.ReadU32(c.SP + 0x00000034);
      c.S6 = mem.ReadU32(c.SP + 0x00000030);
      c.S5 = mem.ReadU32(c.SP + 0x0000002C);
      c.S4 = mem.ReadU32(c.SP + 0x00000028);
      c.S3 = mem.ReadU32(c.SP + 0x00000024);
      c.S2 = mem.ReadU32(c.SP + 0x00000020);
      c.S1 = mem.ReadU32(c.SP + 0x0000001C);
      c.S0 = mem.ReadU32(c.SP + 0x00000018);
      c.SP += 0x00000040;
      return;
    }
    /// <summary>
    /// Spawns up to 255 entities beside the source in A0; A1 low byte is the count, A3 offsets
    /// source +0x02, and stack arguments at caller SP+0x10 and SP+0x18 give the +0x06 offset and
    /// the per-entity step.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGreyPuffSpawner_rwrp(CpuContext c, IMemory m)
    {
      PSMemory mem = (PSMemory)m; // native memory backend

      // With a 0x38-byte frame, caller SP+0x10 is read at SP+0x48 and caller SP+0x18 at SP+0x50.
      c.SP -= 0x00000038;
      c.V1 = mem.ReadU32(c.SP + 0x00000048);
      mem.WriteU32(c.SP + 0x00000020, c.S2); //sw
      c.S2 = c.A0;
      mem.WriteU32(c.SP + 0x00000018, c.S0); //sw
      mem.WriteU32(c.SP + 0x00000034, c.RA); //sw
      mem.WriteU32(c.SP + 0x00000030, c.S6); //sw
      mem.WriteU32(c.SP + 0x0000002C, c.S5); //sw
      mem.WriteU32(c.SP + 0x00000028, c.S4); //sw
      mem.WriteU32(c.SP + 0x00000024, c.S3); //sw
      mem.WriteU32(c.SP + 0x0000001C, c.S1); //sw
      c.V0 = mem.ReadU16(c.S2 + 0x00000006);
      c.S3 = c.A1;
      c.S6 = c.V0 + c.V1;
      c.V0 = mem.ReadU16(c.S2 + 0x00000002);
      c.V1 = mem.ReadU32(c.SP + 0x00000050);
      c.A0 = c.V0 + c.A3;
      // Same count rule as the explosion spawner: only the low byte is used and 0 spawns nothing.
      c.V0 = c.S3 & 0x000000FF;
      if ((int)c.V0 <= 0x00000000)
      {
        c.S0 = 0x00000000;
      }
      else
      {
        c.S0 = 0x00000000;
        c.S4 = 0x80080000; // lui $s4, 32776
        c.S4 = unchecked(c.S4 - 0x000056A8);
        c.V0 = c.V1 << 0x00000010;
        // Sign-extended low halfword of the stack argument, added to S1 between spawns.
        c.S5 = unchecked((uint)((int)c.V0 >> 0x00000010)); //sra
        c.S1 = c.A0;
        while (true)
        {
          Interrupts.Poll(c, m);
          c.A0 = c.S4;
          c.A1 = unchecked(c.S4 + 0x00001780);
          c.RA = 0x80191740;
          AllocEntity_rwrp(c, m);
          c.V1 = c.V0;
          // A null allocation still advances the loop index, so later entities keep their spacing.
          if (c.V1 == 0x00000000)
          {
            c.V0 = 0x00000015;
          }
          else
          {
            c.V0 = 0x00000015;
            mem.WriteU16(c.V1 + 0x00000026, (ushort)c.V0);
            c.V0 = 0x80190000; // lui $v0, 32793
            c.V0 = unchecked(c.V0 + 0x000018A8);
            mem.WriteU32(c.V1 + 0x00000028, c.V0);
            mem.WriteU16(c.V1 + 0x00000002, (ushort)c.S1);
            mem.WriteU16(c.V1 + 0x00000006, (ushort)c.S6);
            // +0x30 receives the loop index 0, 1, 2…; EntityGreyPuff uses it to index its two
            // tables on its first call.
            mem.WriteU16(c.V1 + 0x00000030, (ushort)c.S0);
            c.V0 = mem.ReadU16(c.S2 + 0x00000024);
            c.V0 = c.V0 + 0x00000001;
            mem.WriteU16(c.V1 + 0x00000024, (ushort)c.V0);
          }
          c.S0 = c.S0 + 0x00000001;
          c.V0 = c.S3 & 0x000000FF;
          c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1u : 0u); // slt
          if (c.V0 == 0x00000000) break;
          c.S1 = c.S1 + c.S5;
        }

        c.S1 = c.S1 + c.S5;
      }

      c.RA = mem.ReadU32(c.SP + 0x00000034);
      c.S6 = mem.ReadU32(c.SP + 0x00000030);
      c.S5 = mem.ReadU32(c.SP + 0x0000002C);
      c.S4 = mem.ReadU32(c.SP + 0x00000028);
      c.S3 = mem.ReadU32(c.SP + 0x00000024);
      c.S2 = mem.ReadU32(c.SP + 0x00000020);
      c.S1 = mem.ReadU32(c.SP + 0x0000001C);
      c.S0 = mem.ReadU32(c.SP + 0x00000018);
      c.SP += 0x00000038;
      return;
    }
    /// <summary>
    /// Update routine for one entity in A0; the first call (+0x2C zero) sets it up from tables
    /// indexed by +0x94 and +0x30, and each later call advances a frame counter until a per-entry
    /// limit is passed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariants_rwrp(CpuContext c, IMemory m)
    {
      PSMemory mem = (PSMemory)m; // native memory backend

      c.SP -= 0x00000018;
      c.A2 = c.A0;
      mem.WriteU32(c.SP + 0x00000010, c.RA); //sw
      c.V0 = mem.ReadU16(c.A2 + 0x0000002C);
      if (c.V0 == 0x00000000)
      {
        c.A0 = 0x0C000000;
        c.A0 = c.A0 | 0x00002000;
        // +0x94 scaled by 4 indexes words at 0x80181020; for +0x94 = 3 the word at 0x8018102C goes
        // to +0x0C.
        c.V0 = mem.ReadU8(c.A2 + 0x00000094);
        c.V1 = mem.ReadU16(c.A2 + 0x0000002C);
        c.V0 = c.V0 << 0x00000002;
        c.At = 0x80180000; // lui $at, 32792
        c.At = unchecked(c.At + (uint)((int)c.V0)); //addu
        c.A1 = mem.ReadU32(c.At + 0x00001020);
        c.V1 = c.V1 + 0x00000001;
        mem.WriteU32(c.A2 + 0x00000034, c.A0);
        c.A0 = mem.ReadU16(c.A2 + 0x00000030);
        c.V0 = 0x00008195;
        mem.WriteU16(c.A2 + 0x00000016, (ushort)c.V0);
        c.V0 = 0x00000002;
        mem.WriteU16(c.A2 + 0x00000054, (ushort)c.V0);
        mem.WriteU32(c.A2 + 0x0000000C, c.A1);
        c.At = 0x80180000; // lui $at, 32792
        // +0x30 is used unscaled as a byte index into 0x80181038, and that byte starts +0x56.
        c.At = unchecked(c.At + (uint)((int)c.A0)); //addu
        c.A0 = mem.ReadU8(c.At + 0x00001038);
        c.V0 = 0x00000010;
        mem.WriteU8(c.A2 + 0x00000018, (byte)c.V0);
        // +0x2C becomes nonzero here, so every later call takes the update branch.
        mem.WriteU16(c.A2 + 0x0000002C, (ushort)c.V1);
        mem.WriteU16(c.A2 + 0x00000056, (ushort)c.A0);
      }
      else
      {
        c.A0 = 0x0C000000;
        // Each update increments +0x52 and subtracts the word at +0x0C from the word at +0x04.
        c.V0 = mem.ReadU16(c.A2 + 0x00000052);
        c.A0 = mem.ReadU32(c.A2 + 0x0000000C);
        c.V0 = c.V0 + 0x00000001;
        mem.WriteU16(c.A2 + 0x00000052, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.A2 + 0x00000004);
        c.V1 = mem.ReadU16(c.A2 + 0x00000052);
        c.V0 = c.V0 - c.A0;
        c.V1 = c.V1 & 0x00000001;
        mem.WriteU32(c.A2 + 0x00000004, c.V0);
        // +0x56 advances only when the new counter is even, i.e. on every second call.
        if (c.V1 == 0x00000000)
        {
          c.V0 = mem.ReadU16(c.A2 + 0x00000056);
          c.V0 = c.V0 + 0x00000001;
          mem.WriteU16(c.A2 + 0x00000056, (ushort)c.V0);
        }
        // The limit is the halfword at 0x8018103C + 2×(+0x30); the entity is destroyed once the
        // sign-extended counter exceeds it, e.g. limit 10 destroys on counter 11.
        c.V0 = mem.ReadU16(c.A2 + 0x00000030);
        c.V1 = (uint)(short)mem.ReadU16(c.A2 + 0x00000052);
        c.V0 = c.V0 << 0x00000001;
        c.At = 0x80180000; // lui $at, 32792
        c.At = unchecked(c.At + (uint)((int)c.V0)); //addu
        c.V0 = mem.ReadU16(c.At + 0x0000103C);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1u : 0u); // slt
        if (c.V0 != 0x00000000)
        {
          c.A0 = c.A2;
          c.RA = 0x80191898;
          DestroyEntity_rwrp(c, m);
        }
      }
      c.RA = mem.ReadU32(c.SP + 0x00000010);
      c.SP += 0x00000018;
      return;
    }
    /// <summary>
    /// Update routine for one entity in A0: the first call sets fixed fields and reads two tables
    /// indexed by +0x30, then each later call steps a frame counter and destroys the entity at 37.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGreyPuff_rwrp(CpuContext c, IMemory m)
    {
      PSMemory mem = (PSMemory)m; // native memory backend

      c.SP -= 0x00000018;
      c.A1 = c.A0;
      mem.WriteU32(c.SP + 0x00000010, c.RA); //sw
      c.V0 = mem.ReadU16(c.A1 + 0x0000002C);
      if (c.V0 == 0x00000000)
      {
        c.V0 = 0x0C000000;
        c.V0 = c.V0 | 0x00002000;
        mem.WriteU32(c.A1 + 0x00000034, c.V0);
        c.V0 = 0x00008195;
        mem.WriteU16(c.A1 + 0x00000016, (ushort)c.V0);
        c.V0 = 0x00000005;
        mem.WriteU16(c.A1 + 0x00000054, (ushort)c.V0);
        c.V0 = 0x00000001;
        mem.WriteU16(c.A1 + 0x00000056, (ushort)c.V0);
        c.V0 = 0x00000010;
        mem.WriteU8(c.A1 + 0x00000018, (byte)c.V0);
        // +0x30 indexes halfwords at 0x80180FF8 (×2) for +0x1A/+0x1C and words at 0x80181008 (×4)
        // for +0x0C; index 2 reads 0x80180FFC and 0x80181010.
        c.V0 = mem.ReadU16(c.A1 + 0x00000030);
        c.V1 = 0x00000003;
        mem.WriteU8(c.A1 + 0x00000019, (byte)c.V1);
        c.V1 = mem.ReadU16(c.A1 + 0x00000030);
        c.V0 = c.V0 << 0x00000001;
        c.At = 0x80180000; // lui $at, 32792
        c.At = unchecked(c.At + (uint)((int)c.V0)); //addu
        c.V0 = mem.ReadU16(c.At + 0x00000FF8);
        c.V1 = c.V1 << 0x00000002;
        mem.WriteU16(c.A1 + 0x0000001A, (ushort)c.V0);
        mem.WriteU16(c.A1 + 0x0000001C, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A1 + 0x0000002C);
        c.At = 0x80180000; // lui $at, 32792
        c.At = unchecked(c.At + (uint)((int)c.V1)); //addu
        c.V1 = mem.ReadU32(c.At + 0x00001008);
        c.V0 = c.V0 + 0x00000001;
        // +0x2C goes from 0 to 1 so the setup runs once.
        mem.WriteU16(c.A1 + 0x0000002C, (ushort)c.V0);
        mem.WriteU32(c.A1 + 0x0000000C, c.V1);
      }
      else
      {
        c.V0 = 0x0C000000;
        c.V0 = mem.ReadU16(c.A1 + 0x00000052);
        c.A0 = mem.ReadU32(c.A1 + 0x0000000C);
        c.V0 = c.V0 + 0x00000001;
        mem.WriteU16(c.A1 + 0x00000052, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.A1 + 0x00000004);
        c.V1 = mem.ReadU16(c.A1 + 0x00000052);
        // As in EntityExplosionVariants, +0x0C is subtracted from +0x04 on every update.
        c.V0 = c.V0 - c.A0;
        c.V1 = c.V1 & 0x00000001;
        mem.WriteU32(c.A1 + 0x00000004, c.V0);
        // +0x56 starts at 1 and rises on even counter values 2 through 36, reaching 19 before
        // destruction.
        if (c.V1 == 0x00000000)
        {
          c.V0 = mem.ReadU16(c.A1 + 0x00000056);
          c.V0 = c.V0 + 0x00000001;
          mem.WriteU16(c.A1 + 0x00000056, (ushort)c.V0);
        }
        // The counter is tested after the increment, so the 37th update call (counter 0x25)
        // destroys the entity.
        c.V0 = (uint)(short)mem.ReadU16(c.A1 + 0x00000052);
        c.V0 = (uint)((int)c.V0 < 0x00000025 ? 1u : 0u); // slt
        if (c.V0 == 0x00000000)
        {
          c.A0 = c.A1;
          c.RA = 0x8019198C;
          DestroyEntity_rwrp(c, m);
        }
      }
      c.RA = mem.ReadU32(c.SP + 0x00000010);
      c.SP += 0x00000018;
      return;
    }
    /// <summary>
    /// Two-step routine keyed on +0x2C: step 0 initializes the entity and binds it to a node list
    /// picked by a callback, and step 1 moves the entity, reacts to a collider hit once, and
    /// destroys itself when +0x06 falls below the first node's +0x16.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityOlroxDrool_rwrp(CpuContext c, IMemory m)
    {
      PSMemory mem = (PSMemory)m; // native memory backend

      c.SP -= 0x00000038;
      mem.WriteU32(c.SP + 0x0000002C, c.S1); //sw
      c.S1 = c.A0;
      mem.WriteU32(c.SP + 0x00000030, c.RA); //sw
      mem.WriteU32(c.SP + 0x00000028, c.S0); //sw
      c.V1 = mem.ReadU16(c.S1 + 0x0000002C);
      if (c.V1 == 0x00000000)
      {
        c.V0 = 0x00000001;
        c.A0 = 0x80180000; // lui $a0, 32792
        c.A0 = unchecked(c.A0 + 0x00000458);
        c.RA = 0x801919E0;
        // InitializeEntity_rwrp is given the address 0x80180458.
        InitializeEntity_rwrp(c, m);
        c.A0 = 0x00000002;
        c.V0 = 0x80040000; // lui $v0, 32772
        c.V0 = mem.ReadU32(c.V0 - 0x00003848);
        c.A1 = 0x00000001;
        c.RA = 0x801919F8;
        // Calls the function pointer stored at 0x8003C7B8 with A0=2, A1=1; its low 16 bits,
        // sign-extended, are an index, and -1 skips all node setup.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 0x00000010;
        c.A0 = unchecked((uint)((int)c.V0 >> 0x00000010)); //sra
        c.V0 = 0xFFFFFFFF;
        if (c.A0 == c.V0)
        {
          c.V0 = c.A0 << 0x00000001;
        }
        else
        {
          // Index × 52 (2i, 3i, 12i, 13i, 52i) plus 0x80086FEC; index 2 gives 0x80087054, stored
          // at +0x7C as the first node.
          c.V0 = c.A0 << 0x00000001;
          c.V0 = c.V0 + c.A0;
          c.V0 = c.V0 << 0x00000002;
          c.V0 = c.V0 + c.A0;
          c.V0 = c.V0 << 0x00000002;
          c.V1 = 0x80080000; // lui $v1, 32776
          c.V1 = unchecked(c.V1 + 0x00006FEC);
          c.S0 = c.V0 + c.V1;
          c.V0 = mem.ReadU32(c.S1 + 0x00000034);
          c.V1 = 0x00800000;
          // +0x64 keeps the index for the callback made on destruction; bit 0x00800000 is also set
          // in +0x34.
          mem.WriteU32(c.S1 + 0x00000064, c.A0);
          mem.WriteU16(c.S1 + 0x0000003C, (ushort)0);
          mem.WriteU32(c.S1 + 0x0000007C, c.S0);
          c.V0 = c.V0 | c.V1;
          mem.WriteU32(c.S1 + 0x00000034, c.V0);
          // Walks the nodes through the word at +0x00 until it is zero, copying entity +0x02 to
          // node +0x08/+0x14 and entity +0x06 to node +0x0A/+0x16, and setting fixed bytes and
          // +0x32 bits 0x37.
          if (c.S0 != 0x00000000)
          {
            c.A0 = 0x00000040;
            c.A2 = 0x000000FF;
            c.A1 = 0x00000010;
            do
            {
              Interrupts.Poll(c, m);
              c.V0 = mem.ReadU16(c.S1 + 0x00000002);
              mem.WriteU16(c.S0 + 0x00000014, (ushort)c.V0);
              mem.WriteU16(c.S0 + 0x00000008, (ushort)c.V0);
              c.V0 = mem.ReadU16(c.S1 + 0x00000006);
              mem.WriteU8(c.S0 + 0x00000004, (byte)c.A0);
              mem.WriteU8(c.S0 + 0x00000010, (byte)0);
              mem.WriteU8(c.S0 + 0x00000005, (byte)c.A0);
              mem.WriteU8(c.S0 + 0x00000011, (byte)0);
              mem.WriteU8(c.S0 + 0x00000006, (byte)c.A2);
              mem.WriteU8(c.S0 + 0x00000012, (byte)c.A1);
              mem.WriteU16(c.S0 + 0x00000016, (ushort)c.V0);
              mem.WriteU16(c.S0 + 0x0000000A, (ushort)c.V0);
              c.V0 = mem.ReadU16(c.S0 + 0x00000032);
              c.V1 = mem.ReadU16(c.S1 + 0x00000024);
              c.V0 = c.V0 | 0x00000037;
              c.V1 = c.V1 + 0x00000001;
              mem.WriteU16(c.S0 + 0x00000032, (ushort)c.V0);
              mem.WriteU16(c.S0 + 0x00000026, (ushort)c.V1);
              c.S0 = mem.ReadU32(c.S0 + 0x00000000);
            } while (c.S0 != 0x00000000);
          }
        }
      }
      else
      {
        c.V0 = 0x00000001;
        // Only step 1 is handled; any other +0x2C value leaves the entity untouched.
        if (c.V1 == c.V0)
        {
          c.S0 = mem.ReadU32(c.S1 + 0x0000007C);
          c.A0 = 0x80180000; // lui $a0, 32792
          c.A0 = unchecked(c.A0 + 0x00001044);
          c.A1 = 0x00000000;
          c.RA = 0x80191ACC;
          // CheckColliderOffsets_rwrp gets 0x80181044 and 0; only the low byte of its result is
          // tested.
          CheckColliderOffsets_rwrp(c, m);
          c.V0 = c.V0 & 0x000000FF;
          if (c.V0 != 0x00000000)
          {
            c.V0 = mem.ReadU16(c.S0 + 0x00000016);
            c.V0 = c.V0 + 0x00000002;
            mem.WriteU16(c.S0 + 0x00000016, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x0000002E);
            // +0x2E is a one-shot flag: the explosion is spawned on the first hit only, then it is
            // set to 1.
            if (c.V0 != 0x00000000)
            {
              c.A0 = c.S1;
            }
            else
            {
              c.A0 = c.S1;
              c.A1 = 0x00000001;
              c.V0 = 0x00000003;
              c.A2 = 0x00000002;
              c.A3 = 0x00000000;
              // Stack arguments 0, 3, 0 go to the spawner with A1=1, A2=2, A3=0: one entity at the
              // drool's own +0x02/+0x06, +0x30 = 2, +0x94 = 3.
              mem.WriteU32(c.SP + 0x00000010, 0x00000000); //sw
              mem.WriteU32(c.SP + 0x00000014, c.V0); //sw
              mem.WriteU32(c.SP + 0x00000018, 0x00000000); //sw
              c.RA = 0x80191B18;
              EntityExplosionVariantsSpawner_rwrp(c, m);
              c.V0 = 0x00000001;
              mem.WriteU16(c.S1 + 0x0000002E, (ushort)c.V0);
            }
          }
          else
          {
            // With no hit, +0x0C grows by 0x400 each call and the new value is added to +0x04.
            c.V0 = mem.ReadU32(c.S1 + 0x0000000C);
            c.V1 = mem.ReadU32(c.S1 + 0x00000004);
            c.V0 = c.V0 + 0x00000400;
            c.V1 = c.V1 + c.V0;
            mem.WriteU32(c.S1 + 0x0000000C, c.V0);
            mem.WriteU32(c.S1 + 0x00000004, c.V1);
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x0000000A);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x00000016);
            c.A0 = c.V0;
            c.V0 = c.V0 - c.V1;
            c.V0 = (uint)((int)c.V0 < 0x00000009 ? 1u : 0u); // slt
            c.V0 = c.A0 - 0x00000008;
            // V0 was just set to A0-8, so the first test always holds; node +0x16 is raised to
            // node +0x0A minus 8 only when their gap is 9 or more, e.g. 100 and 90 give 92.
            if (c.V0 + 0x00000008 - c.A0 == 0x00000000 && (int)(c.A0 - c.V1) >= 0x00000009)
            {
              mem.WriteU16(c.S0 + 0x00000016, (ushort)c.V0);
            }
          }
          // The node is re-synced to the entity after the gap check, so that check used last
          // call's +0x0A.
          c.V0 = mem.ReadU16(c.S1 + 0x00000002);
          c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x00000016);
          mem.WriteU16(c.S0 + 0x00000008, (ushort)c.V0);
          c.V0 = mem.ReadU16(c.S1 + 0x00000002);
          mem.WriteU16(c.S0 + 0x00000014, (ushort)c.V0);
          c.V0 = mem.ReadU16(c.S1 + 0x00000006);
          mem.WriteU16(c.S0 + 0x0000000A, (ushort)c.V0);
          c.V0 = c.V0 << 0x00000010;
          c.V0 = (uint)((int)c.V0 >> 0x00000010); // sra
          c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1u : 0u); // slt
          // When signed entity +0x06 is below node +0x16, the function pointer at 0x8003C7B4 is
          // called with the saved +0x64 index before the entity is destroyed.
          if (c.V0 != 0x00000000)
          {
            c.A0 = mem.ReadU32(c.S1 + 0x00000064);
            c.V0 = 0x80040000; // lui $v0, 32772
            c.V0 = mem.ReadU32(c.V0 - 0x0000384C);
            c.RA = 0x80191BAC;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.RA = 0x80191BB4;
            DestroyEntity_rwrp(c, m);
          }
        }
      }
      c.RA = mem.ReadU32(c.SP + 0x00000030);
      c.S1 = mem.ReadU32(c.SP + 0x0000002C);
      c.S0 = mem.ReadU32(c.SP + 0x00000028);
      c.SP += 0x00000038;
      return;
    }
    /// <summary>
    /// Applies FallEntity_rwrp, advances the object whose pointer is stored at 0x8006C3B8, and,
    /// while its +0x0C is non-negative, asks the callback at 0x8003C7BC about the point offset by
    /// the two halfwords at A0; returns 1 in V0 only after a hit leaves a halved, negated +0x0C
    /// above -0x10000.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc5_rwrp(CpuContext c, IMemory m)
    {
      PSMemory mem = (PSMemory)m; // native memory backend

      c.SP -= 0x00000040;
      mem.WriteU32(c.SP + 0x00000038, c.S0); //sw
      mem.WriteU32(c.SP + 0x0000003C, c.RA); //sw
      c.S0 = c.A0;
      c.RA = 0x80191BE0;
      // A0 is passed through unchanged and also kept in S0, whose halfwords +0x00 and +0x02 are
      // the probe offsets.
      FallEntity_rwrp(c, m);
      c.A1 = 0x80070000; // lui $a1, 32775
      c.A1 = mem.ReadU32(c.A1 - 0x00003C48);
      c.V0 = mem.ReadU32(c.A1 + 0x00000000);
      c.V1 = mem.ReadU32(c.A1 + 0x00000008);
      // The object's word +0x08 is added to +0x00 and +0x0C to +0x04.
      c.V0 = c.V0 + c.V1;
      mem.WriteU32(c.A1 + 0x00000000, c.V0);
      c.V0 = mem.ReadU32(c.A1 + 0x00000004);
      c.V1 = mem.ReadU32(c.A1 + 0x0000000C);
      c.A0 = mem.ReadU32(c.A1 + 0x0000000C);
      c.V0 = c.V0 + c.V1;
      mem.WriteU32(c.A1 + 0x00000004, c.V0);
      // A negative +0x0C returns 0 without calling the callback.
      if ((int)c.A0 < 0x00000000)
      {
        c.V0 = 0x00000000;
      }
      else
      {
        // A2 points to a result buffer at SP+0x10; A0 and A1 are the object's +0x02/+0x06 plus the
        // offsets, each sign-extended from 16 bits.
        c.A2 = c.SP + 0x00000010;
        c.A3 = 0x00000000;
        c.A0 = mem.ReadU16(c.A1 + 0x00000002);
        c.A1 = mem.ReadU16(c.A1 + 0x00000006);
        c.V0 = mem.ReadU16(c.S0 + 0x00000000);
        c.V1 = mem.ReadU16(c.S0 + 0x00000002);
        c.A0 = c.A0 + c.V0;
        c.A1 = c.A1 + c.V1;
        c.A0 = c.A0 << 0x00000010;
        c.A1 = c.A1 << 0x00000010;
        c.A0 = unchecked((uint)((int)c.A0 >> 0x00000010)); //sra
        c.V0 = 0x80040000; // lui $v0, 32772
        c.V0 = mem.ReadU32(c.V0 - 0x00003844);
        c.A1 = unchecked((uint)((int)c.A1 >> 0x00000010)); //sra
        c.RA = 0x80191C58;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 0x00000010);
        // Bit 0 of the first result word selects the hit branch.
        c.V0 = c.V0 & 0x00000001;
        if (c.V0 == 0x00000000)
        {
          c.V0 = 0x00000000;
        }
        else
        {
          c.V0 = 0x00000000;
          c.A0 = 0x80070000; // lui $a0, 32775
          c.A0 = mem.ReadU32(c.A0 - 0x00003C48);
          // The halfword at SP+0x28 (buffer offset 0x18) is added to the object's +0x06.
          c.A1 = mem.ReadU16(c.SP + 0x00000028);
          c.V0 = mem.ReadU16(c.A0 + 0x00000006);
          c.V1 = mem.ReadU32(c.A0 + 0x0000000C);
          c.V0 = c.V0 + c.A1;
          // +0x0C is negated and halved, rounding toward zero via the sign bit; 0x30000 becomes
          // -0x18000.
          c.V1 = 0x00000000 - c.V1;
          mem.WriteU16(c.A0 + 0x00000006, (ushort)c.V0);
          c.V0 = c.V1 >> 0x0000001F; //srl
          c.V1 = c.V1 + c.V0;
          c.V1 = unchecked((uint)((int)c.V1 >> 0x00000001)); //sra
          c.V0 = 0xFFFF0000;
          // Returns 1 only if the halved value is above -0x10000; -0x18000 returns 0 while -0xC000
          // (from 0x18000) returns 1.
          c.V0 = unchecked((uint)((int)c.V0 < (int)c.V1 ? 1u : 0u)); // slt
          mem.WriteU32(c.A0 + 0x0000000C, c.V1);
          if (c.V0 == 0x00000000)
          {
            c.V0 = 0x00000000;
          }
          else
          {
            c.V0 = 0x00000001;
          }
        }
      }
      c.RA = mem.ReadU32(c.SP + 0x0000003C);
      c.S0 = mem.ReadU32(c.SP + 0x00000038);
      c.SP += 0x40;
    }
  }
}
