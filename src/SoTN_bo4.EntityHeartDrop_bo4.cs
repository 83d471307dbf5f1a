/*
 * Per-entity update routines that run on an emulated CPU context. Each method builds a stack frame
 * on c.SP, saves RA and any S registers it uses, takes an entity address in A0, and reads and
 * writes that entity's fields as fixed offsets through PSMemory. Three of them branch on a 16-bit
 * step value at entity offset 44, so their behaviour unfolds over repeated calls with the same
 * entity. Calls to other code go either to named methods or through Dispatcher.Call with a target
 * address, and RA is set first to the address the call returns to. CheckColliderOffsets_bo4 is a
 * helper that returns a bit mask in V0, built from a list of offsets that it tests through a
 * function pointer.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
namespace Recompiled
{
  public static partial class SoTN_bo4
  {
    /// <summary>
    /// Steps an entity by its step at +44. On step 0 it takes the halfword at +48, saves it at
    /// +180, and tests bit (value &amp; 7) of byte (value &gt;&gt; 3) in a bit table. If that bit
    /// is set, it passes the entity to a fixed routine and returns. Otherwise it picks a handler
    /// for +184 from a 16-bit table entry and rewrites +48. Every path except that early return
    /// ends by calling the handler stored at +184.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityHeartDrop_bo4(CpuContext c, IMemory m)
    {
      var memory = (PSMemory)m;
      c.SP = (uint)(c.SP - 24);
      c.A2 = c.A0;
      memory.WriteU32(c.SP + 16u, c.RA);
      c.V0 = memory.ReadU16(c.A2 + 44u);
      if (c.V0 != 0u)
      {
        c.V0 = (c.V0 < 5u) ? 1u : 0u;
      }
      else
      {
        c.V0 = (c.V0 < 5u) ? 1u : 0u;
        c.V0 = memory.ReadU16(c.A2 + 48u);
        c.V1 = c.V0;
        c.A0 = c.V1 & 65535u;
        // Worked example: value 19 gives byte index 19 >> 3 = 2 and bit 19 & 7 = 3, so byte 2 of
        // the table is shifted right by 3 and masked with 1.
        c.V0 = (uint)((int)c.A0 >> (int)3);
        // Saved here so that steps 1 to 4 can set this same bit once the byte at +72 is nonzero.
        memory.WriteU16(c.A2 + 180u, (ushort)c.V1);
        c.At = 2147745792u;
        c.At = (uint)(c.At + c.V0);
        c.V0 = memory.ReadU8(c.At - 16660u);
        c.V1 = c.V1 & 7u;
        c.V0 = (uint)((int)c.V0 >> (int)((int)c.V1 & 31));
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u)
        {
          c.V0 = (uint)(c.A0 << (int)1);
        }
        else
        {
          c.V0 = (uint)(c.A0 << (int)1);
          c.A0 = c.A2;
          c.RA = 2149307852u;
          // When the bit is already set, the entity goes to this fixed routine and the +184
          // handler is not called at all.
          Dispatcher.Call(c, m, 2149293524u);
          goto l1;
        }
        c.At = 2149056512u;
        c.At = (uint)(c.At + c.V0);
        // The entries are two bytes apart and indexed by the +48 value; V0 already holds that
        // value doubled.
        c.V1 = memory.ReadU16(c.At + 1680u);
        c.V0 = (c.V1 < 128u) ? 1u : 0u;
        // An entry below 128 selects the first handler and keeps its value. An entry of 128 or
        // more selects the second handler and has 128 subtracted.
        if (c.V0 != 0u)
        {
          c.V0 = 2149318656u;
          c.V0 = (uint)(c.V0 - 18444u);
          memory.WriteU32(c.A2 + 184u, c.V0);
        }
        else
        {
          c.V0 = 2149318656u;
          c.V0 = (uint)(c.V0 - 15864u);
          memory.WriteU32(c.A2 + 184u, c.V0);
          c.V1 = (uint)(c.V1 - 128u);
        }
        c.V0 = 32768u;
        c.V0 = (uint)(c.V1 + c.V0);
        // The reduced entry is stored back with bit 15 set. For example, entry 130 becomes 2 and
        // +48 becomes 0x8002, while entry 5 gives 0x8005.
        memory.WriteU16(c.A2 + 48u, (ushort)c.V0);
        goto l0;
      }
      c.V1 = memory.ReadU16(c.A2 + 180u);
      // V0 is 1 only for steps 1 to 4. Step 5 and above go straight to the handler.
      if (c.V0 != 0u)
      {
        c.V0 = memory.ReadU8(c.A2 + 72u);
        // While +72 is zero, nothing is recorded and the handler runs as usual.
        if (c.V0 == 0u)
        {
          c.A1 = (uint)((int)c.V1 >> (int)3);
        }
        else
        {
          c.A1 = (uint)((int)c.V1 >> (int)3);
          c.A0 = c.V1 & 7u;
          c.V0 = 1u;
          c.At = 2147745792u;
          c.At = (uint)(c.At + c.A1);
          c.V1 = memory.ReadU8(c.At - 16660u);
          c.V0 = (uint)(c.V0 << (int)((int)c.A0 & 31));
          // The OR sets bit (saved & 7) in byte (saved >> 3), the same bit that step 0 tests. A
          // later step 0 with the same +48 value therefore takes the early-return path.
          c.V1 = (uint)(c.V1 | c.V0);
          c.V0 = 5u;
          c.At = 2147745792u;
          c.At = (uint)(c.At + c.A1);
          memory.WriteU8(c.At - 16660u, (byte)c.V1);
          // Writing step 5 keeps this branch from running again until something writes +44.
          memory.WriteU16(c.A2 + 44u, (ushort)c.V0);
        }
      }
      // Common tail: the handler chosen on step 0 receives the entity in A0.
      l0:
      c.V0 = memory.ReadU32(c.A2 + 184u);
      c.A0 = c.A2;
      c.RA = 2149308028u;
      Dispatcher.Call(c, m, c.V0);
      // Restores RA and releases the 24-byte frame. The early-return path joins here.
      l1:
      c.RA = memory.ReadU32(c.SP + 16u);
      c.SP = (uint)(c.SP + 24);
    }
    /// <summary>
    /// Runs one block per call, chosen by the step at +44 through a table of code addresses read at
    /// step * 4. Steps of 5 or more skip straight to the epilogue. The blocks share state in the
    /// entity: a record index at +100, a width and height at +128 and +130, a text pointer at +124,
    /// a call counter at +134 and a limit at +48. Blocks l1 and l3 advance the step by one, and l4
    /// does so after eight calls. l0 writes the step only to reset it to 0, and l7 leaves it
    /// unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMessageBox_bo4(CpuContext c, IMemory m)
    {
      var memory = (PSMemory)m;
      c.SP = (uint)(c.SP - 80);
      memory.WriteU32(c.SP + 56u, c.S0);
      c.S0 = c.A0;
      memory.WriteU32(c.SP + 72u, c.RA);
      memory.WriteU32(c.SP + 68u, c.S3);
      memory.WriteU32(c.SP + 64u, c.S2);
      memory.WriteU32(c.SP + 60u, c.S1);
      c.V1 = memory.ReadU16(c.S0 + 44u);
      c.V0 = (c.V1 < 5u) ? 1u : 0u;
      if (c.V0 == 0u)
      {
        c.V0 = (uint)(c.V1 << (byte)2);
      }
      else
      {
        c.V0 = (uint)(c.V1 << (byte)2);
        c.At = 2149253120u;
        c.At = (uint)(c.At + c.V0);
        c.V0 = memory.ReadU32(c.At + 17024u);
        // Each table entry is matched against the addresses of the local blocks. Any other value
        // is handed to the dispatcher.
        switch (c.V0)
        {
          case 2149308116u: goto l0;
          case 2149308344u: goto l1;
          case 2149308820u: goto l3;
          case 2149309036u: goto l4;
          case 2149309296u: goto l7;
          default: Dispatcher.Call(c, m, c.V0);
            return;
        }
        l0:
        c.A0 = 2149056512u;
        c.A0 = (uint)(c.A0 + 944u);
        c.RA = 2149308132u;
        InitializeEntity_bo4(c, m);
        c.V1 = 65536u;
        c.V0 = memory.ReadU32(c.S0 + 52u);
        c.A0 = memory.ReadU16(c.S0 + 48u);
        // Sets bit 16 and toggles bit 27 of the flags word at +52.
        c.V0 = (uint)(c.V0 | c.V1);
        c.V1 = 134217728u;
        c.V0 = (uint)(c.V0 ^ c.V1);
        // A zero +48 is replaced with 96, the limit that block l7 compares against the +134
        // counter.
        if (c.A0 != 0u)
        {
          memory.WriteU32(c.S0 + 52u, c.V0);
        }
        else
        {
          memory.WriteU32(c.S0 + 52u, c.V0);
          c.V0 = 96u;
          memory.WriteU16(c.S0 + 48u, (ushort)c.V0);
        }
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 14408u);
        c.A1 = 3u;
        c.RA = 2149308196u;
        // The function pointer is called with A0 = 4 and A1 = 3. Its result, sign-extended from 16
        // bits, is the record index. A result of -1 sets the step to 0 and returns.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)(c.V0 << (byte)16);
        c.A0 = (uint)((int)c.V0 >> (int)16);
        c.V0 = 4294967295u;
        if (c.A0 != c.V0)
        {
          c.V0 = (uint)(c.A0 << (int)1);
        }
        else
        {
          c.V0 = (uint)(c.A0 << (int)1);
          memory.WriteU16(c.S0 + 44u, (ushort)0);
          goto l8;
        }
        // Multiplies the index by 52 using shifts and adds: 3i, then 12i, 13i and 52i. Index 2
        // gives byte offset 104 into the record array.
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 << (byte)2);
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 << (byte)2);
        c.V1 = 2148007936u;
        c.V1 = (uint)(c.V1 + 28652u);
        c.A1 = (uint)(c.V0 + c.V1);
        c.V0 = memory.ReadU32(c.S0 + 52u);
        c.V1 = 8388608u;
        memory.WriteU32(c.S0 + 100u, c.A0);
        // Sets bit 23 of the flags word.
        c.V0 = (uint)(c.V0 | c.V1);
        if (c.A1 == 0u)
        {
          memory.WriteU32(c.S0 + 52u, c.V0);
        }
        else
        {
          memory.WriteU32(c.S0 + 52u, c.V0);
          c.V0 = 8u;
          // Walks the chain starting at the record itself, following the first word of each record
          // until it reads zero, and writes 8 at +50 of each record.
          do
          {
            Interrupts.Poll(c, m);
            memory.WriteU16(c.A1 + 50u, (ushort)c.V0);
            c.A1 = memory.ReadU32(c.A1);
          } while (c.A1 != 0u);
        }
        // The first two bytes at the text pointer become the width (+128) and height (+130). The
        // pointer then moves past them, so block l3 starts at the first text byte.
        c.A0 = memory.ReadU32(c.S0 + 124u);
        c.V0 = memory.ReadU8(c.A0);
        memory.WriteU16(c.S0 + 128u, (ushort)c.V0);
        c.V0 = memory.ReadU32(c.S0 + 124u);
        c.V1 = memory.ReadU8(c.A0 + 1u);
        c.V0 = (uint)(c.V0 + 2u);
        memory.WriteU32(c.S0 + 124u, c.V0);
        memory.WriteU16(c.S0 + 130u, (ushort)c.V1);
        goto l8;
        // Clears an area described by the halfwords at SP+32..38: 0, 384, 64 and the height from
        // +130. The remaining arguments are zero.
        l1:
        c.A0 = (uint)(c.SP + 32u);
        c.A1 = 0u;
        c.A2 = 0u;
        c.V0 = 384u;
        memory.WriteU16(c.SP + 34u, (ushort)c.V0);
        c.V0 = 64u;
        memory.WriteU16(c.SP + 32u, (ushort)0);
        memory.WriteU16(c.SP + 36u, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S0 + 130u);
        c.A3 = 0u;
        memory.WriteU16(c.SP + 38u, (ushort)c.V0);
        c.RA = 2149308392u;
        SoTN_main.ClearImage(c, m);
        // Recomputes the record address as base + 52 * index from +100, as block l0 does.
        c.V1 = memory.ReadU32(c.S0 + 100u);
        c.V0 = (uint)(c.V1 << (int)1);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 << (byte)2);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 << (byte)2);
        c.V1 = 2148007936u;
        c.V1 = (uint)(c.V1 + 28652u);
        c.A1 = (uint)(c.V0 + c.V1);
        if (c.A1 == 0u)
        {
          c.A2 = 0u;
        }
        else
        {
          c.A2 = 0u;
          c.A0 = 128u;
          while (true)
          {
            Interrupts.Poll(c, m);
            // Record 0 is centred on the entity. Its corner is the position minus half the width
            // and half the height, and it gets the width and height bytes at +24 and +25. For
            // example, x 128 and width 96 give +8 = 80.
            if (c.A2 != 0u)
            {
              c.V0 = 3u;
            }
            else
            {
              c.V0 = 3u;
              c.V0 = 6u;
              memory.WriteU8(c.A1 + 7u, (byte)c.V0);
              c.V0 = 16u;
              memory.WriteU16(c.A1 + 26u, (ushort)c.V0);
              c.V0 = memory.ReadU16(c.S0 + 128u);
              c.V1 = memory.ReadU16(c.S0 + 2u);
              c.V0 = (uint)((int)c.V0 >> (int)1);
              c.V1 = (uint)(c.V1 - c.V0);
              memory.WriteU16(c.A1 + 8u, (ushort)c.V1);
              c.V0 = memory.ReadU16(c.S0 + 130u);
              c.V1 = memory.ReadU16(c.S0 + 6u);
              memory.WriteU8(c.A1 + 12u, (byte)0);
              memory.WriteU8(c.A1 + 13u, (byte)c.A0);
              c.V0 = (uint)((int)c.V0 >> (int)1);
              c.V1 = (uint)(c.V1 - c.V0);
              memory.WriteU16(c.A1 + 10u, (ushort)c.V1);
              c.V0 = memory.ReadU8(c.S0 + 128u);
              memory.WriteU8(c.A1 + 24u, (byte)c.V0);
              c.V1 = memory.ReadU8(c.S0 + 130u);
              c.V0 = 417u;
              memory.WriteU16(c.A1 + 14u, (ushort)c.V0);
              c.V0 = 509u;
              memory.WriteU16(c.A1 + 38u, (ushort)c.V0);
              c.V0 = 8u;
              memory.WriteU16(c.A1 + 50u, (ushort)c.V0);
              memory.WriteU8(c.A1 + 25u, (byte)c.V1);
              goto l2;
            }
            // Later records get edges 4 units outside the box. With x 128 and width 96, the left
            // value is 128 - 48 - 4 = 76 and the right value is 128 + 48 + 4 = 180.
            memory.WriteU8(c.A1 + 7u, (byte)c.V0);
            c.V1 = memory.ReadU16(c.S0 + 128u);
            c.V0 = memory.ReadU16(c.S0 + 2u);
            c.V1 = (uint)((int)c.V1 >> (int)1);
            c.V0 = (uint)(c.V0 - c.V1);
            c.V0 = (uint)(c.V0 - 4u);
            memory.WriteU16(c.A1 + 32u, (ushort)c.V0);
            memory.WriteU16(c.A1 + 8u, (ushort)c.V0);
            c.V1 = memory.ReadU16(c.S0 + 128u);
            c.V0 = memory.ReadU16(c.S0 + 2u);
            memory.WriteU8(c.A1 + 40u, (byte)0);
            memory.WriteU8(c.A1 + 28u, (byte)0);
            memory.WriteU8(c.A1 + 16u, (byte)0);
            memory.WriteU8(c.A1 + 4u, (byte)0);
            memory.WriteU8(c.A1 + 41u, (byte)0);
            memory.WriteU8(c.A1 + 29u, (byte)0);
            memory.WriteU8(c.A1 + 17u, (byte)0);
            memory.WriteU8(c.A1 + 5u, (byte)0);
            memory.WriteU8(c.A1 + 42u, (byte)0);
            memory.WriteU8(c.A1 + 30u, (byte)0);
            memory.WriteU8(c.A1 + 18u, (byte)0);
            memory.WriteU8(c.A1 + 6u, (byte)0);
            c.V1 = (uint)((int)c.V1 >> (int)1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 + 4u);
            memory.WriteU16(c.A1 + 44u, (ushort)c.V0);
            memory.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = 1u;
            // Record 1 uses y - h/2 - 4 and gets 128 in the bytes at +6, +18, +30 and +42. Every
            // later record uses y + h/2 + 4 and gets 128 in +5, +17, +29 and +41.
            if (c.A2 == c.V0)
            {
              c.V1 = memory.ReadU16(c.S0 + 130u);
              c.V0 = memory.ReadU16(c.S0 + 6u);
              memory.WriteU8(c.A1 + 42u, (byte)c.A0);
              memory.WriteU8(c.A1 + 30u, (byte)c.A0);
              memory.WriteU8(c.A1 + 18u, (byte)c.A0);
              memory.WriteU8(c.A1 + 6u, (byte)c.A0);
              c.V1 = (uint)((int)c.V1 >> (int)1);
              c.V0 = (uint)(c.V0 - c.V1);
              c.V0 = (uint)(c.V0 - 4u);
            }
            else
            {
              c.V1 = memory.ReadU16(c.S0 + 130u);
              c.V0 = memory.ReadU16(c.S0 + 6u);
              memory.WriteU8(c.A1 + 41u, (byte)c.A0);
              memory.WriteU8(c.A1 + 29u, (byte)c.A0);
              memory.WriteU8(c.A1 + 17u, (byte)c.A0);
              memory.WriteU8(c.A1 + 5u, (byte)c.A0);
              c.V1 = (uint)((int)c.V1 >> (int)1);
              c.V0 = (uint)(c.V0 + c.V1);
              c.V0 = (uint)(c.V0 + 4u);
            }
            memory.WriteU16(c.A1 + 46u, (ushort)c.V0);
            memory.WriteU16(c.A1 + 34u, (ushort)c.V0);
            memory.WriteU16(c.A1 + 22u, (ushort)c.V0);
            memory.WriteU16(c.A1 + 10u, (ushort)c.V0);
            c.V0 = 508u;
            memory.WriteU16(c.A1 + 38u, (ushort)c.V0);
            c.V0 = 17u;
            memory.WriteU16(c.A1 + 50u, (ushort)c.V0);
            // A2 counts records along the chain, which is how records 0 and 1 are told apart.
            l2:
            c.A1 = memory.ReadU32(c.A1);
            if (c.A1 == 0u)
            {
              break;
            }
            c.A2 = (uint)(c.A2 + 1u);
          }
          c.A2 = (uint)(c.A2 + 1u);
        }
        // Advances the step once every record in the chain is written.
        c.V0 = memory.ReadU16(c.S0 + 44u);
        c.V0 = (uint)(c.V0 + 1u);
        goto l6;
        l3:
        c.V0 = memory.ReadU16(c.S0 + 128u);
        c.V1 = memory.ReadU16(c.S0 + 130u);
        c.V0 = (uint)((int)c.V0 >> (int)1);
        long l = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)l;
        c.HI = (uint)(l >> 32);
        c.S2 = 2148007936u;
        c.S2 = (uint)(c.S2 - 4124u);
        c.S1 = c.S2;
        c.A0 = memory.ReadU32(c.S0 + 124u);
        c.A2 = 0u;
        c.V0 = c.LO;
        if ((int)c.V0 <= 0)
        {
          // SP+40 is the cursor that BlitChar_bo4 receives by address, and it starts at zero.
          memory.WriteU16(c.SP + 40u, (ushort)0);
        }
        else
        {
          memory.WriteU16(c.SP + 40u, (ushort)0);
          while (true)
          {
            Interrupts.Poll(c, m);
            memory.WriteU8(c.S1, (byte)0);
            c.V0 = memory.ReadU16(c.S0 + 128u);
            c.V1 = memory.ReadU16(c.S0 + 130u);
            c.V0 = (uint)((int)c.V0 >> (int)1);
            long l1 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)l1;
            c.HI = (uint)(l1 >> 32);
            c.A2 = (uint)(c.A2 + 1u);
            c.V0 = c.LO;
            c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
            if (c.V0 == 0u)
            {
              break;
            }
            c.S1 = (uint)(c.S1 + 1u);
          }
          c.S1 = (uint)(c.S1 + 1u);
          c.S1 = c.S2;
        }
        c.S3 = 1u;
        // Text loop: a zero byte ends it, and byte 1 resets the cursor and moves the destination.
        // Any other byte is drawn by BlitChar_bo4, whose V0 result becomes the next text position.
        while (true)
        {
          Interrupts.Poll(c, m);
          c.V0 = memory.ReadU8(c.A0);
          if (c.V0 == 0u)
          {
            c.A1 = 0u;
            break;
          }
          c.A1 = 0u;
          if (c.V0 != c.S3)
          {
            c.A1 = (uint)(c.SP + 40u);
          }
          else
          {
            c.A1 = (uint)(c.SP + 40u);
            c.V0 = memory.ReadU16(c.S0 + 128u);
            c.A0 = (uint)(c.A0 + 1u);
            memory.WriteU16(c.SP + 40u, (ushort)0);
            c.V0 = (uint)(c.V0 << (int)3);
            // The offset is measured from the buffer start in S2, not from the current line, so
            // every line break lands at 8 * width bytes into the buffer.
            c.S1 = (uint)(c.S2 + c.V0);
            continue;
          }
          c.A3 = memory.ReadU16(c.S0 + 128u);
          c.A2 = c.S1;
          // A3 is half the width, the same row size used when clearing.
          c.A3 = (uint)((int)c.A3 >> (int)1);
          c.RA = 2149308980u;
          BlitChar_bo4(c, m);
          c.A0 = c.V0;
        }
        // Uploads the buffer with stack arguments 384, width and height. A1 to A3 are zero, with
        // A1 still zero from the loop exit.
        c.A0 = c.S2;
        c.V0 = 384u;
        memory.WriteU32(c.SP + 16u, c.V0);
        c.V0 = memory.ReadU16(c.S0 + 128u);
        c.A2 = 0u;
        memory.WriteU32(c.SP + 20u, c.V0);
        c.V0 = memory.ReadU16(c.S0 + 130u);
        c.A3 = 0u;
        memory.WriteU32(c.SP + 24u, c.V0);
        c.RA = 2149309028u;
        SoTN_main.LoadTPage(c, m);
        goto l5;
        l4:
        c.V0 = memory.ReadU16(c.S0 + 134u);
        c.V1 = memory.ReadU32(c.S0 + 100u);
        c.V0 = (uint)(c.V0 + 1u);
        memory.WriteU16(c.S0 + 134u, (ushort)c.V0);
        c.V0 = (uint)(c.V1 << (int)1);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 << (byte)2);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 << (byte)2);
        c.At = 2148007936u;
        c.At = (uint)(c.At + c.V0);
        // Unlike blocks l0 and l1, this loop starts from the link word of the record, not from the
        // record itself.
        c.A1 = memory.ReadU32(c.At + 28652u);
        if (c.A1 == 0u)
        {
          c.A2 = 0u;
        }
        else
        {
          c.A2 = 0u;
          while (true)
          {
            Interrupts.Poll(c, m);
            // The first linked record gets +34 and +46 set to its +10 plus the offset, and its
            // bytes at +6 and +18 lowered by 16. Every other record gets +10 and +22 set to its
            // +34 minus the offset, and its bytes at +29 and +41 lowered by 16.
            if (c.A2 == 0u)
            {
              c.V0 = memory.ReadU16(c.S0 + 130u);
              c.V1 = memory.ReadU16(c.S0 + 134u);
              c.V0 = (uint)(c.V0 + 8u);
              long l2 = (long)(int)c.V0 * (long)(int)c.V1;
              c.LO = (uint)l2;
              c.HI = (uint)(l2 >> 32);
              c.V0 = c.LO;
              if ((int)c.V0 < 0)
              {
                c.V0 = (uint)(c.V0 + 7u);
              }
              c.V0 = (uint)((int)c.V0 >> (int)3);
              c.V1 = memory.ReadU16(c.A1 + 10u);
              c.A0 = memory.ReadU8(c.A1 + 18u);
              c.V1 = (uint)(c.V1 + c.V0);
              c.A0 = (uint)(c.A0 - 16u);
              memory.WriteU16(c.A1 + 46u, (ushort)c.V1);
              memory.WriteU16(c.A1 + 34u, (ushort)c.V1);
              memory.WriteU8(c.A1 + 18u, (byte)c.A0);
              memory.WriteU8(c.A1 + 6u, (byte)c.A0);
            }
            else
            {
              c.V0 = memory.ReadU16(c.S0 + 130u);
              c.V1 = memory.ReadU16(c.S0 + 134u);
              c.V0 = (uint)(c.V0 + 8u);
              long l3 = (long)(int)c.V0 * (long)(int)c.V1;
              c.LO = (uint)l3;
              c.HI = (uint)(l3 >> 32);
              c.V0 = c.LO;
              if ((int)c.V0 < 0)
              {
                c.V0 = (uint)(c.V0 + 7u);
              }
              c.V0 = (uint)((int)c.V0 >> (int)3);
              c.V1 = memory.ReadU16(c.A1 + 34u);
              c.A0 = memory.ReadU8(c.A1 + 41u);
              c.V1 = (uint)(c.V1 - c.V0);
              c.A0 = (uint)(c.A0 - 16u);
              memory.WriteU16(c.A1 + 22u, (ushort)c.V1);
              memory.WriteU16(c.A1 + 10u, (ushort)c.V1);
              memory.WriteU8(c.A1 + 41u, (byte)c.A0);
              memory.WriteU8(c.A1 + 29u, (byte)c.A0);
            }
            c.A1 = memory.ReadU32(c.A1);
            if (c.A1 == 0u)
            {
              break;
            }
            c.A2 = (uint)(c.A2 + 1u);
          }
          c.A2 = (uint)(c.A2 + 1u);
        }
        c.V1 = memory.ReadU16(c.S0 + 134u);
        c.V0 = 8u;
        // Only the eighth call falls through to reset the counter and advance the step.
        if (c.V1 != c.V0)
        {
          goto l8;
        }
        l5:
        c.V0 = memory.ReadU16(c.S0 + 44u);
        memory.WriteU16(c.S0 + 134u, (ushort)0);
        c.V0 = (uint)(c.V0 + 1u);
        l6:
        memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto l8;
        l7:
        c.V1 = memory.ReadU32(c.S0 + 100u);
        c.V0 = (uint)(c.V1 << (int)1);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 << (byte)2);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 << (byte)2);
        c.At = 2148007936u;
        c.At = (uint)(c.At + c.V0);
        memory.WriteU16(c.At + 28702u, (ushort)0);
        c.V0 = memory.ReadU16(c.S0 + 134u);
        c.V0 = (uint)(c.V0 + 1u);
        memory.WriteU16(c.S0 + 134u, (ushort)c.V0);
        c.V1 = memory.ReadU16(c.S0 + 134u);
        c.V0 = memory.ReadU16(c.S0 + 48u);
        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
        if (c.V0 != 0u)
        {
          c.A0 = c.S0;
          c.RA = 2149309384u;
          Dispatcher.Call(c, m, 2149293524u);
        }
      }
      // Shared epilogue: restores RA and S0 to S3 and releases the 80-byte frame.
      l8:
      c.RA = memory.ReadU32(c.SP + 72u);
      c.S3 = memory.ReadU32(c.SP + 68u);
      c.S2 = memory.ReadU32(c.SP + 64u);
      c.S1 = memory.ReadU32(c.SP + 60u);
      c.S0 = memory.ReadU32(c.SP + 56u);
      c.SP = (uint)(c.SP + 80);
    }
    /// <summary>
    /// Walks a list of signed 16-bit (x, y) offset pairs at A0 that ends at an x of 255. It tests
    /// each point through a function pointer and returns in V0 a mask with one bit per pair, the
    /// first pair in the highest bit. Each point is the offset applied to halfwords +2 and +6 of a
    /// structure whose address is held in a global word. If the low byte of A1 is nonzero the x
    /// offset is added, otherwise it is subtracted. Hits on pairs 1 and 3 of three give 0b101 = 5,
    /// and only the last eight pairs fit in the byte returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckColliderOffsets_bo4(CpuContext c, IMemory m)
    {
      var memory = (PSMemory)m;
      c.SP = (uint)(c.SP - 88);
      memory.WriteU32(c.SP + 72u, c.S0);
      c.S0 = c.A0;
      memory.WriteU32(c.SP + 76u, c.S1);
      c.S1 = 0u;
      memory.WriteU32(c.SP + 80u, c.S2);
      c.S2 = c.A1;
      c.V0 = 255u;
      memory.WriteU32(c.SP + 84u, c.RA);
      // Enters at the terminator check, so an empty list returns 0.
      goto l2;
      l0:
      Interrupts.Poll(c, m);
      if (c.V0 == 0u)
      {
        c.S1 = (uint)(c.S1 << (int)1);
      }
      else
      {
        c.S1 = (uint)(c.S1 << (int)1);
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU32(c.V0 - 15432u);
        c.V0 = memory.ReadU16(c.V0 + 2u);
        c.S0 = (uint)(c.S0 + 2u);
        c.V0 = (uint)(c.V0 + c.A0);
        goto l1;
      }
      c.V0 = 2147942400u;
      c.V0 = memory.ReadU32(c.V0 - 15432u);
      c.V1 = memory.ReadU16(c.S0);
      c.V0 = memory.ReadU16(c.V0 + 2u);
      c.S0 = (uint)(c.S0 + 2u);
      c.V0 = (uint)(c.V0 - c.V1);
      l1:
      c.A0 = c.V0;
      c.A0 = (uint)(c.A0 << (byte)16);
      c.A0 = (uint)((int)c.A0 >> (int)16);
      c.V0 = 2147942400u;
      c.V0 = memory.ReadU32(c.V0 - 15432u);
      c.A2 = (uint)(c.SP + 16u);
      c.A1 = memory.ReadU16(c.V0 + 6u);
      c.V0 = memory.ReadU16(c.S0);
      c.A3 = 0u;
      c.A1 = (uint)(c.A1 + c.V0);
      c.A1 = (uint)(c.A1 << (byte)16);
      c.V0 = 2147745792u;
      c.V0 = memory.ReadU32(c.V0 - 14404u);
      c.A1 = (uint)((int)c.A1 >> (int)16);
      c.RA = 2149309580u;
      Dispatcher.Call(c, m, c.V0);
      // Bit 0 of the word at SP+16, passed in A2, decides whether this pair counts as a hit.
      c.V0 = memory.ReadU32(c.SP + 16u);
      c.V0 = c.V0 & 1u;
      if (c.V0 == 0u)
      {
        c.S0 = (uint)(c.S0 + 2u);
      }
      else
      {
        c.S0 = (uint)(c.S0 + 2u);
        c.S1 = c.S1 | 1u;
      }
      c.V0 = 255u;
      l2:
      c.V1 = (uint)(short)memory.ReadU16(c.S0);
      c.A0 = memory.ReadU16(c.S0);
      if (c.V1 != c.V0)
      {
        c.V0 = c.S2 & 255u;
        goto l0;
      }
      c.V0 = c.S2 & 255u;
      c.V0 = c.S1 & 255u;
      c.RA = memory.ReadU32(c.SP + 84u);
      c.S2 = memory.ReadU32(c.SP + 80u);
      c.S1 = memory.ReadU32(c.SP + 76u);
      c.S0 = memory.ReadU32(c.SP + 72u);
      c.SP = (uint)(c.SP + 88);
    }
    /// <summary>
    /// Follows another entity whose address is at +128. Step 0 runs InitializeEntity_bo4 and
    /// records that entity's +38 at +140. Steps 0 and 1 then copy its position (+2, +6) on each
    /// call, and any other step returns at once. A byte counter at +124 periodically requests an
    /// address from a fixed routine; when that address is nonzero, it receives 2 at +38, a code
    /// address at +40 and a copy of +48.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityUnkId13_bo4(CpuContext c, IMemory m)
    {
      var memory = (PSMemory)m;
      c.SP = (uint)(c.SP - 32);
      memory.WriteU32(c.SP + 16u, c.S0);
      c.S0 = c.A0;
      memory.WriteU32(c.SP + 24u, c.RA);
      memory.WriteU32(c.SP + 20u, c.S1);
      c.V1 = memory.ReadU16(c.S0 + 44u);
      if (c.V1 == 0u)
      {
        c.V0 = 1u;
      }
      else
      {
        c.V0 = 1u;
        if (c.V1 != c.V0)
        {
          goto l1;
        }
        goto l0;
      }
      c.A0 = 2149056512u;
      c.A0 = (uint)(c.A0 + 992u);
      c.RA = 2149309724u;
      InitializeEntity_bo4(c, m);
      c.V0 = memory.ReadU32(c.S0 + 128u);
      c.V0 = memory.ReadU16(c.V0 + 38u);
      memory.WriteU16(c.S0 + 140u, (ushort)c.V0);
      l0:
      c.V0 = memory.ReadU8(c.S0 + 124u);
      c.V1 = (uint)(c.V0 + 1u);
      // The counter runs from 0 to 5. Reading 5 triggers the request and resets the counter to 0,
      // so starting from zero a request happens on every sixth call.
      c.V0 = (c.V0 < 5u) ? 1u : 0u;
      if (c.V0 != 0u)
      {
        memory.WriteU8(c.S0 + 124u, (byte)c.V1);
      }
      else
      {
        memory.WriteU8(c.S0 + 124u, (byte)c.V1);
        c.A0 = 2148007936u;
        c.A0 = (uint)(c.A0 - 10152u);
        c.A1 = (uint)(c.A0 + 6016u);
        c.RA = 2149309784u;
        Dispatcher.Call(c, m, 2149295684u);
        c.S1 = c.V0;
        if (c.S1 == 0u)
        {
          c.A0 = 2u;
        }
        else
        {
          c.A0 = 2u;
          c.A1 = c.S0;
          c.A2 = c.S1;
          c.RA = 2149309808u;
          // Called with 2, this entity and the returned address before that address's fields are
          // written.
          Dispatcher.Call(c, m, 2149290152u);
          c.V0 = 2u;
          memory.WriteU16(c.S1 + 38u, (ushort)c.V0);
          c.V0 = 2149318656u;
          c.V0 = (uint)(c.V0 - 16280u);
          memory.WriteU32(c.S1 + 40u, c.V0);
          c.V0 = memory.ReadU16(c.S0 + 48u);
          memory.WriteU16(c.S1 + 48u, (ushort)c.V0);
        }
        memory.WriteU8(c.S0 + 124u, (byte)0);
      }
      c.V0 = memory.ReadU32(c.S0 + 128u);
      c.V1 = memory.ReadU32(c.S0 + 128u);
      c.V0 = memory.ReadU16(c.V0 + 2u);
      memory.WriteU16(c.S0 + 2u, (ushort)c.V0);
      c.V0 = memory.ReadU16(c.V1 + 6u);
      c.V1 = memory.ReadU32(c.S0 + 128u);
      memory.WriteU16(c.S0 + 6u, (ushort)c.V0);
      c.V1 = memory.ReadU16(c.V1 + 38u);
      c.V0 = memory.ReadU16(c.S0 + 140u);
      // Once the followed entity's +38 differs from the value recorded at step 0, this entity is
      // passed to the fixed routine.
      if (c.V1 != c.V0)
      {
        c.A0 = c.S0;
        c.RA = 2149309904u;
        Dispatcher.Call(c, m, 2149293524u);
      }
      // Restores RA, S1 and S0 and releases the 32-byte frame.
      l1:
      c.RA = memory.ReadU32(c.SP + 24u);
      c.S1 = memory.ReadU32(c.SP + 20u);
      c.S0 = memory.ReadU32(c.SP + 16u);
      c.SP = (uint)(c.SP + 32);
    }
  }
}
