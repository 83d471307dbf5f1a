/*
 * Routines over linked records whose first word is a pointer and whose byte at offset 43 is a
 * flag. The list walkers follow that pointer from record to record, while UnkPrimHelper_no2,
 * PrimResetNext_no2 and the two UnkPolyFunc methods work on fields of the record it points to.
 * Arguments arrive in A0–A3 of the CpuContext, results leave in V0, and memory goes through
 * PSMemory. UnkPrimHelper_no2 steps the linked record's fields, builds a GTE transform from them
 * and projects four rectangle corners into four 12-byte groups of the record. UpdateAnimation_no2
 * and PrimDecreaseBrightness_no2 write other fields at that same 12-byte spacing.
 * PrimResetNext_no2 zeroes the fields the others read, and the UnkPolyFunc methods then set flags.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
  public static partial class SoTN_no2
  {
    /// <summary>
    /// Takes the record in A0, reads its transform inputs from the record its first word points to,
    /// and writes four projected screen points back into the record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkPrimHelper_no2(CpuContext c, IMemory m)
    {
      var mem = (PSMemory)m;
      // A 144-byte frame saves S0, S1, S2 and RA, which are restored at the end. S0 holds the
      // record across the calls, S1 the matrix at SP+88 and S2 the vector at SP+40.
      c.SP -= 144u;
      mem.WriteU32(c.SP + 128u, c.S0);
      c.S0 = c.A0;
      mem.WriteU32(c.SP + 140u, c.RA);
      mem.WriteU32(c.SP + 136u, c.S2);
      mem.WriteU32(c.SP + 132u, c.S1);
      // Copies 8 bytes from a fixed address to SP+120 using left/right word halves, so the source
      // need not be word aligned. SP+120 is the vector later passed to RotMatrix.
      c.A1 = 2149253120u;
      c.A1 += 13404u;
      c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3u);
      c.V0 = mem.ReadWordRight(c.V0, c.A1 + 0u);
      c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7u);
      c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4u);
      mem.WriteWordLeft(c.SP + 123u, c.V0);
      mem.WriteWordRight(c.SP + 120u, c.V0);
      mem.WriteWordLeft(c.SP + 127u, c.V1);
      mem.WriteWordRight(c.SP + 124u, c.V1);
      // Flag bit 8 of byte +43 turns on a step that moves the linked record's fields by their
      // increments before the transform uses them.
      c.V0 = mem.ReadU8(c.S0 + 43u);
      c.V0 &= 8u;
      if (c.V0 == 0u)
      {
        c.A1 = c.SP + 120u;
      }
      else
      {
        // SP+16 gets +22 as its low half and +20 as its high half, so one 32-bit add of word +12
        // advances both. With +20=5, +22=10 and a word of 0x00020003, the result is +20=7 and
        // +22=13; a carry out of the low half goes into the high half.
        c.A1 = c.SP + 120u;
        c.V0 = mem.ReadU32(c.S0 + 0u);
        c.V0 = mem.ReadU16(c.V0 + 20u);
        mem.WriteU16(c.SP + 18u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0 + 0u);
        c.V0 = mem.ReadU16(c.V0 + 22u);
        mem.WriteU16(c.SP + 16u, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S0 + 0u);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V1 = mem.ReadU32(c.V1 + 12u);
        c.V0 += c.V1;
        mem.WriteU32(c.SP + 16u, c.V0);
        c.V1 = mem.ReadU32(c.S0 + 0u);
        c.V0 = mem.ReadU16(c.SP + 18u);
        mem.WriteU16(c.V1 + 20u, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S0 + 0u);
        c.V0 = mem.ReadU16(c.SP + 16u);
        mem.WriteU16(c.V1 + 22u, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S0 + 0u);
        // Word +8 of the linked record advances by word +16 in the same way.
        c.V0 = mem.ReadU32(c.V1 + 8u);
        c.A0 = mem.ReadU32(c.V1 + 16u);
        c.V0 += c.A0;
        mem.WriteU32(c.V1 + 8u, c.V0);
      }
      // Byte +42 of the linked record goes into all three bytes of each 12-byte group: +4..+6,
      // +16..+18, +28..+30 and +40..+42. The byte is doubled into a halfword first, so 0x80
      // becomes 0x8080.
      c.V0 = mem.ReadU32(c.S0 + 0u);
      c.A0 = c.A1;
      c.V1 = mem.ReadU8(c.V0 + 42u);
      c.S1 = c.SP + 88u;
      c.V0 = c.V1 << 8;
      c.V0 = c.V1 | c.V0;
      mem.WriteU16(c.S0 + 40u, (ushort)c.V0);
      mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
      mem.WriteU16(c.S0 + 16u, (ushort)c.V0);
      mem.WriteU16(c.S0 + 4u, (ushort)c.V0);
      mem.WriteU8(c.S0 + 42u, (byte)c.V1);
      mem.WriteU8(c.S0 + 30u, (byte)c.V1);
      mem.WriteU8(c.S0 + 18u, (byte)c.V1);
      mem.WriteU8(c.S0 + 6u, (byte)c.V1);
      // The vector at SP+40 becomes (0, 0, 1024 minus signed +24); for example +24 = 200 gives z =
      // 824.
      mem.WriteU32(c.SP + 40u, 0u);
      mem.WriteU32(c.SP + 44u, 0u);
      c.V0 = mem.ReadU32(c.S0 + 0u);
      c.A1 = c.S1;
      c.V1 = (uint)(short)mem.ReadU16(c.V0 + 24u);
      c.V0 = 1024u;
      c.V0 -= c.V1;
      mem.WriteU32(c.SP + 48u, c.V0);
      c.RA = 2149373572u;
      // Builds the base matrix at SP+88 from the copied vector at SP+120.
      SoTN_main.RotMatrix(c, m);
      c.V0 = mem.ReadU8(c.S0 + 43u);
      c.V0 &= 32u;
      // Flag bit 32 adds X and Y rotations by signed +44 and +46. The Y angle is read back from
      // its stack copy at SP+34.
      if (c.V0 != 0u)
      {
        c.V0 = mem.ReadU32(c.S0 + 0u);
        c.A0 = mem.ReadU16(c.V0 + 44u);
        c.A1 = c.S1;
        mem.WriteU16(c.SP + 32u, (ushort)c.A0);
        c.V0 = mem.ReadU32(c.S0 + 0u);
        c.A0 <<= 16;
        c.V0 = mem.ReadU16(c.V0 + 46u);
        c.A0 = (uint)((int)c.A0 >> 16);
        mem.WriteU16(c.SP + 34u, (ushort)c.V0);
        c.RA = 2149373636u;
        SoTN_main.RotMatrixX(c, m);
        c.A0 = (uint)(short)mem.ReadU16(c.SP + 34u);
        c.A1 = c.S1;
        c.RA = 2149373648u;
        SoTN_main.RotMatrixY(c, m);
      }
      // The Z rotation by signed +26 is applied on every call, after any X/Y rotation.
      c.V0 = mem.ReadU32(c.S0 + 0u);
      c.V0 = mem.ReadU16(c.V0 + 26u);
      c.A1 = c.S1;
      c.A0 = c.V0 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      mem.WriteU16(c.SP + 36u, (ushort)c.V0);
      c.RA = 2149373680u;
      SoTN_main.RotMatrixZ(c, m);
      // Puts the translation into the matrix before the optional scale reuses SP+40.
      c.A0 = c.S1;
      c.S2 = c.SP + 40u;
      c.A1 = c.S2;
      c.RA = 2149373696u;
      SoTN_main.TransMatrix(c, m);
      // Flag bit 16 overwrites SP+40 with (signed +32, signed +34, 4096) and scales the matrix by
      // it. The translation is already in the matrix, so it is not affected.
      c.V0 = mem.ReadU8(c.S0 + 43u);
      c.V0 &= 16u;
      if (c.V0 == 0u)
      {
        c.A0 = c.S1;
      }
      else
      {
        c.A0 = c.S1;
        c.V0 = mem.ReadU32(c.S0 + 0u);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32u);
        mem.WriteU32(c.SP + 40u, c.V0);
        c.V0 = mem.ReadU32(c.S0 + 0u);
        c.A1 = c.S2;
        c.V1 = (uint)(short)mem.ReadU16(c.V0 + 34u);
        c.V0 = 4096u;
        mem.WriteU32(c.SP + 48u, c.V0);
        mem.WriteU32(c.SP + 44u, c.V1);
        c.RA = 2149373764u;
        SoTN_main.ScaleMatrix(c, m);
      }
      // Loads rotation and translation into the GTE, sets the screen distance to 1024, and sets
      // the offset from signed +20 and +10. +20 is the same halfword the step branch may have just
      // advanced.
      c.A0 = c.S1;
      c.RA = 2149373772u;
      SoTN_main.SetRotMatrix(c, m);
      c.A0 = c.S1;
      c.RA = 2149373780u;
      SoTN_main.SetTransMatrix(c, m);
      c.A0 = 1024u;
      c.RA = 2149373788u;
      SoTN_main.SetGeomScreen(c, m);
      c.V0 = mem.ReadU32(c.S0 + 0u);
      c.A0 = (uint)(short)mem.ReadU16(c.V0 + 20u);
      c.A1 = (uint)(short)mem.ReadU16(c.V0 + 10u);
      c.RA = 2149373812u;
      SoTN_main.SetGeomOffset(c, m);
      // Builds four corner vectors from width w = signed +28 and height h = signed +30, in the
      // order (-w/2,-h/2), (w/2,-h/2), (-w/2,h/2), (w/2,h/2), with z = 0. Adding the sign bit
      // before the arithmetic shift truncates toward zero. For w = 33, -33+1 = -32 gives -16, and
      // 33+0 gives 16.
      c.V0 = mem.ReadU32(c.S0 + 0u);
      c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28u);
      c.V0 = 0u - c.V0;
      c.V1 = c.V0 >> 31;
      c.V0 += c.V1;
      c.V0 = (uint)((int)c.V0 >> 1);
      mem.WriteU16(c.SP + 56u, (ushort)c.V0);
      c.V0 = mem.ReadU32(c.S0 + 0u);
      c.V0 = (uint)(short)mem.ReadU16(c.V0 + 30u);
      mem.WriteU16(c.SP + 60u, (ushort)0);
      c.V0 = 0u - c.V0;
      c.V1 = c.V0 >> 31;
      c.V0 += c.V1;
      c.V0 = (uint)((int)c.V0 >> 1);
      mem.WriteU16(c.SP + 58u, (ushort)c.V0);
      c.V0 = mem.ReadU32(c.S0 + 0u);
      c.V0 = mem.ReadU16(c.V0 + 28u);
      c.V0 <<= 16;
      c.V1 = (uint)((int)c.V0 >> 16);
      c.V0 = c.V0 >> 31;
      c.V1 += c.V0;
      c.V1 = (uint)((int)c.V1 >> 1);
      mem.WriteU16(c.SP + 64u, (ushort)c.V1);
      c.V0 = mem.ReadU32(c.S0 + 0u);
      c.V0 = (uint)(short)mem.ReadU16(c.V0 + 30u);
      mem.WriteU16(c.SP + 68u, (ushort)0);
      c.V0 = 0u - c.V0;
      c.V1 = c.V0 >> 31;
      c.V0 += c.V1;
      c.V0 = (uint)((int)c.V0 >> 1);
      mem.WriteU16(c.SP + 66u, (ushort)c.V0);
      c.V0 = mem.ReadU32(c.S0 + 0u);
      c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28u);
      c.V0 = 0u - c.V0;
      c.V1 = c.V0 >> 31;
      c.V0 += c.V1;
      c.V0 = (uint)((int)c.V0 >> 1);
      mem.WriteU16(c.SP + 72u, (ushort)c.V0);
      c.V0 = mem.ReadU32(c.S0 + 0u);
      c.V1 = mem.ReadU16(c.V0 + 30u);
      mem.WriteU16(c.SP + 76u, (ushort)0);
      c.V1 <<= 16;
      c.V0 = (uint)((int)c.V1 >> 16);
      c.V1 = c.V1 >> 31;
      c.V0 += c.V1;
      c.V0 = (uint)((int)c.V0 >> 1);
      mem.WriteU16(c.SP + 74u, (ushort)c.V0);
      c.V0 = mem.ReadU32(c.S0 + 0u);
      c.V0 = mem.ReadU16(c.V0 + 28u);
      c.V0 <<= 16;
      c.V1 = (uint)((int)c.V0 >> 16);
      c.V0 = c.V0 >> 31;
      c.V1 += c.V0;
      c.V1 = (uint)((int)c.V1 >> 1);
      mem.WriteU16(c.SP + 80u, (ushort)c.V1);
      c.V0 = mem.ReadU32(c.S0 + 0u);
      c.V1 = mem.ReadU16(c.V0 + 30u);
      mem.WriteU16(c.SP + 84u, (ushort)0);
      c.V1 <<= 16;
      c.V0 = (uint)((int)c.V1 >> 16);
      c.V1 = c.V1 >> 31;
      c.V0 += c.V1;
      c.V0 = (uint)((int)c.V0 >> 1);
      mem.WriteU16(c.SP + 82u, (ushort)c.V0);
      // For each corner, GTE data registers 0 and 1 take the vector's XY and Z words and Rtps
      // projects it. Register 14 (the projected screen XY) is stored at +8, +20, +32 and +44,
      // right after each group's three bytes.
      c.V0 = c.SP + 56u;
      uint _v0 = mem.ReadU32(c.V0 + 0u);
      Gte.Write(0, _v0);
      uint _v1 = mem.ReadU32(c.V0 + 4u);
      Gte.Write(1, _v1);
      Gte.Rtps(12, false);
      c.V0 = c.S0 + 8u;
      uint _value = Gte.Read(14);
      mem.WriteU32(c.V0, _value);
      c.V0 = c.SP + 64u;
      uint _v0_1 = mem.ReadU32(c.V0 + 0u);
      Gte.Write(0, _v0_1);
      uint _v1_1 = mem.ReadU32(c.V0 + 4u);
      Gte.Write(1, _v1_1);
      Gte.Rtps(12, false);
      c.V0 = c.S0 + 20u;
      uint _value_1 = Gte.Read(14);
      mem.WriteU32(c.V0, _value_1);
      c.V0 = c.SP + 72u;
      uint _v0_2 = mem.ReadU32(c.V0 + 0u);
      Gte.Write(0, _v0_2);
      uint _v1_2 = mem.ReadU32(c.V0 + 4u);
      Gte.Write(1, _v1_2);
      Gte.Rtps(12, false);
      c.V0 = c.S0 + 32u;
      uint _value_2 = Gte.Read(14);
      mem.WriteU32(c.V0, _value_2);
      c.V0 = c.SP + 80u;
      uint _v0_3 = mem.ReadU32(c.V0 + 0u);
      Gte.Write(0, _v0_3);
      uint _v1_3 = mem.ReadU32(c.V0 + 4u);
      Gte.Write(1, _v1_3);
      Gte.Rtps(12, false);
      c.V0 = c.S0 + 44u;
      uint _value_3 = Gte.Read(14);
      mem.WriteU32(c.V0, _value_3);
      c.RA = mem.ReadU32(c.SP + 140u);
      c.S2 = mem.ReadU32(c.SP + 136u);
      c.S1 = mem.ReadU32(c.SP + 132u);
      c.S0 = mem.ReadU32(c.SP + 128u);
      c.SP += 144u;
    }

    /// <summary>
    /// Steps a frame table in A0 for the record in A1, using byte +19 as the entry index and byte
    /// +31 as the countdown. V0 is 0 on restart or stop, 1 on a plain countdown, and 129 when a new
    /// entry was loaded.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateAnimation_no2(CpuContext c, IMemory m)
    {
      var mem = (PSMemory)m;
      // Only the countdown and new-entry paths decrement +31; the restart and stop paths clear
      // this.
      bool countDown = true;
      c.SP -= 8u;
      c.T0 = c.A0;
      c.A3 = c.A1;
      // Entries are 5 bytes, so the offset is index*5 kept to a byte. Index 3 gives 15, and index
      // 52 wraps to 4.
      c.V0 = mem.ReadU8(c.A3 + 19u);
      c.A2 = 0u;
      c.V1 = c.V0 << 2;
      c.V1 = c.V1 + c.V0;
      c.V1 = c.V1 & 255u;
      c.V0 = mem.ReadU8(c.A3 + 31u);
      if (c.V0 != 0u)
      {
        c.A1 = c.T0 + c.V1;
      }
      else
      {
        c.A1 = c.T0 + c.V1;
        c.V1 = mem.ReadU8(c.A1 + 0u);
        // An entry whose first byte is 0 restarts the table at entry 0.
        if (c.V1 == 0u)
        {
          c.V0 = 255u;
          mem.WriteU8(c.A3 + 19u, (byte)0);
          mem.WriteU8(c.A3 + 31u, (byte)0);
          c.V0 = mem.ReadU8(c.T0 + 0u);
          mem.WriteU8(c.A3 + 31u, (byte)c.V0);
          c.V0 = 0u;
          // Bytes 1–2 form a little-endian base halfword and bytes 3–4 a second halfword.
          c.A1 = mem.ReadU8(c.T0 + 4u);
          c.A0 = mem.ReadU8(c.T0 + 1u);
          c.A2 = mem.ReadU8(c.T0 + 3u);
          c.V1 = mem.ReadU8(c.T0 + 2u);
          c.A1 = c.A1 << 8;
          c.A2 = c.A2 + c.A1;
          c.V1 = c.V1 << 8;
          c.A0 = c.A0 + c.V1;
          // Storing the second halfword at SP+0 lets its low and high bytes be read back
          // separately. With base 0x2010 and 0x0818, +12=0x2010, +24=0x2028, +36=0x2810 and
          // +48=0x2828.
          mem.WriteU16(c.SP + 0u, (ushort)c.A2);
          c.A2 = c.A0 + c.A2;
          mem.WriteU16(c.A3 + 12u, (ushort)c.A0);
          c.V1 = mem.ReadU8(c.SP + 0u);
          // The index is read after being zeroed, so it becomes 1 and the next load uses the entry
          // after entry 0.
          c.A1 = mem.ReadU8(c.A3 + 19u);
          c.V1 = c.A0 + c.V1;
          mem.WriteU16(c.A3 + 24u, (ushort)c.V1);
          c.V1 = mem.ReadU8(c.SP + 1u);
          c.A1 = c.A1 + 1u;
          mem.WriteU16(c.A3 + 48u, (ushort)c.A2);
          mem.WriteU8(c.A3 + 19u, (byte)c.A1);
          c.V1 = c.V1 << 8;
          c.A0 = c.A0 + c.V1;
          mem.WriteU16(c.A3 + 36u, (ushort)c.A0);
          countDown = false;
        }
        else
        {
          c.V0 = 255u;
          // A first byte of 255 stops the animation. Nothing is written and +31 stays 0, so every
          // later call returns 0 here until +19 and +31 change, for example through
          // PrimResetNext_no2.
          if (c.V1 != c.V0)
          {
            // 128 in A2 makes the return value 129 after the countdown step.
            c.A2 = 128u;
            // Any other first byte is the entry's duration; the fields are filled the same way as
            // on restart.
            c.V0 = mem.ReadU8(c.A1 + 0u);
            c.A1 = c.A1 + 1u;
            mem.WriteU8(c.A3 + 31u, (byte)c.V0);
            c.V1 = mem.ReadU8(c.A1 + 0u);
            c.A0 = mem.ReadU8(c.A1 + 1u);
            c.A1 = c.A1 + 2u;
            c.V0 = mem.ReadU8(c.A1 + 1u);
            c.A1 = mem.ReadU8(c.A1 + 0u);
            c.V0 = c.V0 << 8;
            c.A1 = c.A1 + c.V0;
            c.A0 = c.A0 << 8;
            c.V1 = c.V1 + c.A0;
            mem.WriteU16(c.SP + 0u, (ushort)c.A1);
            c.A1 = c.V1 + c.A1;
            mem.WriteU16(c.A3 + 12u, (ushort)c.V1);
            c.V0 = mem.ReadU8(c.SP + 0u);
            c.A0 = mem.ReadU8(c.A3 + 19u);
            c.V0 = c.V1 + c.V0;
            mem.WriteU16(c.A3 + 24u, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.SP + 1u);
            c.A0 = c.A0 + 1u;
            mem.WriteU16(c.A3 + 48u, (ushort)c.A1);
            mem.WriteU8(c.A3 + 19u, (byte)c.A0);
            c.V0 = c.V0 << 8;
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.A3 + 36u, (ushort)c.V1);
          }
          else
          {
            c.A2 = 128u;
            c.V0 = 0u;
            countDown = false;
          }
        }
      }
      // A freshly loaded duration d is decremented at once, so that entry lasts d calls in total.
      // For d = 3 the counter goes 2, 1, 0, and the fourth call loads the next entry.
      if (countDown)
      {
        c.V0 = c.A2 | 1u;
        c.V1 = mem.ReadU8(c.A3 + 31u);
        c.V0 = c.V0 & 255u;
        c.V1 = c.V1 - 1u;
        mem.WriteU8(c.A3 + 31u, (byte)c.V1);
      }
      c.SP += 8u;
    }

    /// <summary>
    /// Returns in V0 the first record, starting at A0 and following the first-word links, whose
    /// flag byte +43 is 0. Returns 0 when A0 is 0 or no such record exists.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstUnkPrim_no2(CpuContext c, IMemory m)
    {
      var mem = (PSMemory)m;
      if (c.A0 == 0u)
      {
        c.V0 = 0u;
        return;
      }
      c.V0 = 0u;
      while (true)
      {
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU8(c.A0 + 43u);
        if (c.V0 == 0u)
        {
          c.V0 = c.A0;
          return;
        }
        c.V0 = c.A0;
        c.A0 = mem.ReadU32(c.A0 + 0u);
        if (c.A0 == 0u)
        {
          break;
        }
        c.V0 = 0u;
      }
      c.V0 = 0u;
    }

    /// <summary>
    /// Finds the first run of n consecutive records with flag +43 equal to 0, where n is the low
    /// byte of A1, and returns the first record of that run or 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstUnkPrim2_no2(CpuContext c, IMemory m)
    {
      var mem = (PSMemory)m;
      if (c.A0 == 0u)
      {
        c.V0 = 0u;
        return;
      }
      c.V0 = 0u;
      // The run count starts at 1, so n = 1 behaves like FindFirstUnkPrim_no2 and n = 0 never
      // matches, giving 0 after the whole walk.
      c.T0 = c.A1 & 255u;
      while (true)
      {
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU8(c.A0 + 43u);
        if (c.V0 != 0u)
        {
          c.V1 = 1u;
        }
        else
        {
          c.V1 = 1u;
          c.V0 = (uint)((int)c.V1 < (int)c.T0 ? 1 : 0);
          if (c.V0 == 0u)
          {
            c.A3 = c.A0;
          }
          else
          {
            c.A3 = c.A0;
            c.A2 = c.A1 & 255u;
            // Extends the run. The list ending inside the run returns 0 at once. A flagged record
            // stops the run short, and the outer walk resumes after that record. With n = 3 and
            // flags 0,1,0,0,0, the third record is returned.
            do
            {
              Interrupts.Poll(c, m);
              c.A0 = mem.ReadU32(c.A0 + 0u);
              if (c.A0 == 0u)
              {
                c.V0 = 0u;
                return;
              }
              c.V0 = 0u;
              c.V0 = mem.ReadU8(c.A0 + 43u);
              if (c.V0 != 0u)
              {
                break;
              }
              c.V1 = c.V1 + 1u;
              c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
            } while (c.V0 != 0u);
          }
          if (c.V1 == c.T0)
          {
            c.V0 = c.A3;
            return;
          }
          c.V0 = c.A3;
        }
        c.A0 = mem.ReadU32(c.A0 + 0u);
        if (c.A0 == 0u)
        {
          break;
        }
        c.V0 = 0u;
      }
      c.V0 = 0u;
    }

    /// <summary>
    /// Flips flag +43 of the head record in A0, then walks A1 records from it, adjusting bit 8 of
    /// halfword +50 and writing the next record's flag.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrimToggleVisibility_no2(CpuContext c, IMemory m)
    {
      var mem = (PSMemory)m;
      c.V0 = mem.ReadU8(c.A0 + 43u);
      if (c.V0 == 0u)
      {
        c.SP -= 8u;
        c.V0 = 1u;
        mem.WriteU8(c.A0 + 43u, (byte)c.V0);
      }
      else
      {
        c.SP -= 8u;
        mem.WriteU8(c.A0 + 43u, (byte)0);
      }
      // A count of zero or less (signed) only toggles the head and returns it.
      if ((int)c.A1 <= 0)
      {
        c.V1 = 0u;
        c.V0 = c.A0;
      }
      else
      {
        bool reachedEnd = false;
        c.V1 = 0u;
        while (true)
        {
          Interrupts.Poll(c, m);
          c.V0 = mem.ReadU8(c.A0 + 43u);
          // Bit 8 of +50 is set when the record's flag is 0 and cleared otherwise (65527 keeps
          // every other bit). A2 becomes the following record's flag: 1 after a flag-0 record, 0
          // otherwise.
          if (c.V0 == 0u)
          {
            c.A2 = 0u;
            c.V0 = mem.ReadU16(c.A0 + 50u);
            c.A2 = 1u;
            c.V0 = c.V0 | 8u;
          }
          else
          {
            c.A2 = 0u;
            c.V0 = mem.ReadU16(c.A0 + 50u);
            c.V0 = c.V0 & 65527u;
          }
          mem.WriteU16(c.A0 + 50u, (ushort)c.V0);
          // If the list ends within the count, V0 is 0.
          c.A0 = mem.ReadU32(c.A0 + 0u);
          if (c.A0 == 0u)
          {
            c.V1 = c.V1 + 1u;
            reachedEnd = true;
            break;
          }
          c.V1 = c.V1 + 1u;
          c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
          if (c.V0 == 0u)
          {
            break;
          }
          mem.WriteU8(c.A0 + 43u, (byte)c.A2);
        }
        if (reachedEnd)
        {
          Interrupts.Poll(c, m);
          c.V0 = 0u;
        }
        else
        {
          // The record after the A1 visited ones gets its flag but not its +50 bit, and is
          // returned in V0.
          mem.WriteU8(c.A0 + 43u, (byte)c.A2);
          c.V0 = c.A0;
        }
      }
      c.SP += 8u;
    }

    /// <summary>
    /// Zeroes bytes +19, +31 and +43 of the record in A0, plus the linked record's halfwords +8 to
    /// +34 and bytes +36, +37, +40 and +42. These include every field UnkPrimHelper_no2 reads from
    /// it except +44 and +46. +19 and +31 are the offsets UpdateAnimation_no2 uses for index and
    /// countdown.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrimResetNext_no2(CpuContext c, IMemory m)
    {
      var mem = (PSMemory)m;
      c.V0 = mem.ReadU32(c.A0 + 0u);
      mem.WriteU8(c.A0 + 19u, (byte)0);
      mem.WriteU8(c.A0 + 31u, (byte)0);
      mem.WriteU8(c.A0 + 43u, (byte)0);
      mem.WriteU16(c.V0 + 20u, (ushort)0);
      c.V0 = mem.ReadU32(c.A0 + 0u);
      mem.WriteU16(c.V0 + 22u, (ushort)0);
      c.V0 = mem.ReadU32(c.A0 + 0u);
      mem.WriteU16(c.V0 + 10u, (ushort)0);
      c.V0 = mem.ReadU32(c.A0 + 0u);
      mem.WriteU16(c.V0 + 8u, (ushort)0);
      c.V0 = mem.ReadU32(c.A0 + 0u);
      mem.WriteU16(c.V0 + 14u, (ushort)0);
      c.V0 = mem.ReadU32(c.A0 + 0u);
      mem.WriteU16(c.V0 + 12u, (ushort)0);
      c.V0 = mem.ReadU32(c.A0 + 0u);
      mem.WriteU16(c.V0 + 18u, (ushort)0);
      c.V0 = mem.ReadU32(c.A0 + 0u);
      mem.WriteU16(c.V0 + 16u, (ushort)0);
      c.V0 = mem.ReadU32(c.A0 + 0u);
      mem.WriteU16(c.V0 + 24u, (ushort)0);
      c.V0 = mem.ReadU32(c.A0 + 0u);
      mem.WriteU16(c.V0 + 26u, (ushort)0);
      c.V0 = mem.ReadU32(c.A0 + 0u);
      mem.WriteU16(c.V0 + 28u, (ushort)0);
      c.V0 = mem.ReadU32(c.A0 + 0u);
      mem.WriteU16(c.V0 + 30u, (ushort)0);
      c.V0 = mem.ReadU32(c.A0 + 0u);
      mem.WriteU8(c.V0 + 36u, (byte)0);
      c.V0 = mem.ReadU32(c.A0 + 0u);
      mem.WriteU8(c.V0 + 37u, (byte)0);
      c.V0 = mem.ReadU32(c.A0 + 0u);
      mem.WriteU8(c.V0 + 40u, (byte)0);
      c.V0 = mem.ReadU32(c.A0 + 0u);
      mem.WriteU8(c.V0 + 42u, (byte)0);
      c.V0 = mem.ReadU32(c.A0 + 0u);
      mem.WriteU16(c.V0 + 32u, (ushort)0);
      c.V0 = mem.ReadU32(c.A0 + 0u);
      mem.WriteU16(c.V0 + 34u, (ushort)0);
    }

    /// <summary>
    /// Resets the record, then sets its flag to 8, which enables only the step branch of
    /// UnkPrimHelper_no2. It also sets the linked record's +43 to 1, +7 to 2 and +50 to 10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkPolyFunc2_no2(CpuContext c, IMemory m)
    {
      var mem = (PSMemory)m;
      // S0 and RA are saved because the call needs them preserved: S0 keeps the record across
      // PrimResetNext_no2.
      c.SP -= 24u;
      mem.WriteU32(c.SP + 16u, c.S0);
      mem.WriteU32(c.SP + 20u, c.RA);
      c.S0 = c.A0;
      c.RA = 2149375160u;
      PrimResetNext_no2(c, m);
      c.V1 = mem.ReadU32(c.S0 + 0u);
      c.V0 = 8u;
      mem.WriteU8(c.S0 + 43u, (byte)c.V0);
      c.V0 = 1u;
      mem.WriteU8(c.V1 + 43u, (byte)c.V0);
      c.V1 = mem.ReadU32(c.S0 + 0u);
      c.V0 = 2u;
      mem.WriteU8(c.V1 + 7u, (byte)c.V0);
      c.V1 = mem.ReadU32(c.S0 + 0u);
      c.V0 = 10u;
      mem.WriteU16(c.V1 + 50u, (ushort)c.V0);
      c.RA = mem.ReadU32(c.SP + 20u);
      c.S0 = mem.ReadU32(c.SP + 16u);
      c.SP += 24u;
    }

    /// <summary>
    /// Clears flag +43 on the record and on its linked record, sets +50 to 8 on both, and sets the
    /// linked +7 to 4, without calling PrimResetNext_no2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkPolyFunc0_no2(CpuContext c, IMemory m)
    {
      var mem = (PSMemory)m;
      c.V0 = mem.ReadU32(c.A0 + 0u);
      c.A1 = 8u;
      mem.WriteU8(c.A0 + 43u, (byte)0);
      mem.WriteU16(c.A0 + 50u, (ushort)c.A1);
      mem.WriteU8(c.V0 + 43u, (byte)0);
      c.V1 = mem.ReadU32(c.A0 + 0u);
      c.V0 = 4u;
      mem.WriteU8(c.V1 + 7u, (byte)c.V0);
      c.V0 = mem.ReadU32(c.A0 + 0u);
      mem.WriteU16(c.V0 + 50u, (ushort)c.A1);
    }

    /// <summary>
    /// Subtracts the low byte of A1 from the three bytes at +4, +16, +28 and +40 of the record in
    /// A0, flooring each at 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrimDecreaseBrightness_no2(CpuContext c, IMemory m)
    {
      var mem = (PSMemory)m;
      c.A2 = 0u;
      c.A0 = c.A0 + 4u;
      c.T0 = 0u;
      c.A1 = c.A1 & 255u;
      while (true)
      {
        Interrupts.Poll(c, m);
        c.V1 = c.A0;
        c.A3 = c.A0 + 3u;
        do
        {
          Interrupts.Poll(c, m);
          // With an amount of 16, 40 becomes 24 and 10 becomes 0. Any byte at or above the amount
          // sets A2, so V0 is 0 only once every byte was below the amount, and an amount of 0
          // always returns 1.
          c.V0 = mem.ReadU8(c.V1 + 0u);
          c.V0 = c.V0 - c.A1;
          if ((int)c.V0 < 0)
          {
            c.V0 = 0u;
          }
          else
          {
            c.A2 = c.A2 | 1u;
          }
          mem.WriteU8(c.V1 + 0u, (byte)c.V0);
          c.V1 = c.V1 + 1u;
          c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0);
        } while (c.V0 != 0u);
        // Four groups spaced 12 bytes apart, which are the same bytes UnkPrimHelper_no2 fills from
        // the linked record's +42.
        c.T0 = c.T0 + 1u;
        c.V0 = (uint)((int)c.T0 < 4 ? 1 : 0);
        if (c.V0 == 0u)
        {
          break;
        }
        c.A0 = c.A0 + 12u;
      }
      c.A0 = c.A0 + 12u;
      c.V0 = c.A2;
    }

    /// <summary>
    /// Moves the signed halfword at A0 toward A1 by A2. If it is already within A2, it snaps to the
    /// target and returns 1; otherwise it returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StepTowards_no2(CpuContext c, IMemory m)
    {
      var mem = (PSMemory)m;
      c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0u);
      c.SP -= 16u;
      // The distance is taken as an absolute value and compared signed, so a step of 0 never snaps
      // and never returns 1.
      c.V0 = c.V1 - c.A1;
      if ((int)c.V0 < 0)
      {
        c.V0 = 0u - c.V0;
      }
      c.V0 = (uint)((int)c.V0 < (int)c.A2 ? 1 : 0);
      if (c.V0 == 0u)
      {
        // At most one move happens, because a decrement leaves the value at or above the target.
        // With 100, target 40 and step 25, the value goes 75, then 50, then snaps to 40 and
        // returns 1.
        c.A3 = c.V1;
        c.V0 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0u)
        {
          c.V0 = c.A3 - c.A2;
        }
        else
        {
          c.V0 = c.A3 - c.A2;
          mem.WriteU16(c.A0 + 0u, (ushort)c.V0);
        }
        c.V0 = (uint)(short)mem.ReadU16(c.A0 + 0u);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
        if (c.V0 == 0u)
        {
          c.V0 = c.V1 + c.A2;
        }
        else
        {
          c.V0 = c.V1 + c.A2;
          mem.WriteU16(c.A0 + 0u, (ushort)c.V0);
        }
        c.V0 = 0u;
      }
      else
      {
        c.A3 = c.V1;
        mem.WriteU16(c.A0 + 0u, (ushort)c.A1);
        c.V0 = 1u;
      }
      c.SP += 16u;
    }
  }
}
