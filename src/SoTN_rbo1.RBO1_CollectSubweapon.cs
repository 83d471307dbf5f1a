/*
 * Collection handlers, each run on the entity whose pointer is stored at the word 15432 bytes
 * below 0x80070000. They use the CpuContext registers and a 24-byte frame in PSMemory that saves
 * RA (and S0 when used) and restores it before returning. Calls go through function pointers read
 * from fixed words via Dispatcher.Call, or directly to DestroyEntity_rbo1. The subweapon handler
 * reconfigures the entity unless its lookup yields zero. The vessel handlers and func_80199F54
 * always end by destroying the entity.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;


namespace Recompiled {
  public static partial class SoTN_rbo1 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO1_CollectSubweapon(CpuContext c, IMemory m) {
      PSMemory _mem = (PSMemory)m;
      c.SP -= 24U;
      _mem.WriteU32(c.SP + 16U, c.S0);
      // The incoming A0 is kept in S0 so it survives the dispatched call; it is used later as a
      // table index.
      c.S0 = c.A0;
      c.V0 = 2147745792U;
      c.V0 = _mem.ReadU32(c.V0 - 14372U);
      _mem.WriteU32(c.SP + 20U, c.RA);
      c.A0 = 1660U;
      c.RA = 2149162344U;
      Dispatcher.Call(c, m, c.V0);
      c.V1 = 2148073472U;
      c.V1 = c.V1 + 31740U;
      // Masking to 16 bits and doubling turns the argument into a byte offset into halfword
      // tables. For example, an argument of 3 gives offset 6, read at 0x80190000 + 4388 + 6.
      c.S0 = c.S0 & 65535U;
      c.S0 = c.S0 << 1;
      // The old halfword is read into A0 before the word store below overwrites the same address,
      // so the comparison uses the previous value.
      c.A0 = _mem.ReadU16(c.V1);
      c.At = 2149056512U;
      c.At = c.At + c.S0;
      c.V0 = _mem.ReadU16(c.At + 4388U);
      c.S0 = 2147942400U;
      c.S0 = c.S0 + 13272U;
      _mem.WriteU32(c.V1, c.V0);
      c.V1 = c.A0 & 65535U;
      // If the value changes, a second table indexed by the old value gives A0 and the byte
      // becomes 96. If it stays the same, A0 is 1 and the byte is 16.
      if (c.V1 != c.V0) {
        c.V0 = c.V1 << 1;
        c.At = 2149056512U;
        c.At = c.At + c.V0;
        c.A0 = _mem.ReadU16(c.At + 4436U);
        c.V1 = 2147942400U;
        c.V1 = _mem.ReadU32(c.V1 - 15432U);
        c.V0 = 96U;
      }
      else {
        c.V0 = c.V1 << 1;
        c.A0 = 1U;
        c.V1 = 2147942400U;
        c.V1 = _mem.ReadU32(c.V1 - 15432U);
        c.V0 = 16U;
      }
      // A zero lookup result means the entity is destroyed instead of being set up.
      if (c.A0 == 0U) {
        _mem.WriteU8(c.V1 + 109U, (byte)c.V0);
        c.A0 = 2147942400U;
        c.A0 = _mem.ReadU32(c.A0 - 15432U);
        c.RA = 2149162572U;
        DestroyEntity_rbo1(c, m);
      }
      else {
        _mem.WriteU8(c.V1 + 109U, (byte)c.V0);
        c.V1 = 2147942400U;
        c.V1 = _mem.ReadU32(c.V1 - 15432U);
        _mem.WriteU16(c.V1 + 48U, (ushort)c.A0);
        // S0 now points to a fixed structure, and its halfword at +6 plus 12 becomes the entity's
        // halfword at +6.
        c.V0 = _mem.ReadU16(c.S0 + 6U);
        c.A0 = 7U;
        c.V0 = c.V0 + 12U;
        _mem.WriteU16(c.V1 + 6U, (ushort)c.V0);
        c.RA = 2149162488U;
        func_8019919C(c, m);
        c.V0 = 4294770688U;
        c.A0 = 2147942400U;
        c.A0 = _mem.ReadU32(c.A0 - 15432U);
        // The two constants combine to 0xFFFD8000, stored at entity +12.
        c.V0 = c.V0 | 32768U;
        _mem.WriteU32(c.A0 + 12U, c.V0);
        c.V0 = 5U;
        _mem.WriteU16(c.A0 + 86U, (ushort)0);
        _mem.WriteU16(c.A0 + 138U, (ushort)c.V0);
        c.V1 = _mem.ReadU16(c.S0 + 20U);
        c.V0 = 1U;
        // Entity +8 gets 131072 when the halfword at S0+20 equals 1, and 0xFFFE0000 otherwise.
        if (c.V1 == c.V0) {
          c.V0 = 4294836224U;
          c.V0 = 131072U;
          _mem.WriteU32(c.A0 + 8U, c.V0);
        }
        else {
          c.V0 = 4294836224U;
          _mem.WriteU32(c.A0 + 8U, c.V0);
        }
      }
      c.RA = _mem.ReadU32(c.SP + 20U);
      c.S0 = _mem.ReadU32(c.SP + 16U);
      c.SP += 24U;
      return;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO1_CollectHeartVessel(CpuContext c, IMemory m) {
      PSMemory _mem = (PSMemory)m;
      c.V0 = 2147745792U;
      c.V0 = _mem.ReadU32(c.V0 - 13920U);
      c.SP -= 24U;
      // Only when the word at -13920 is zero does it make a second dispatched call with A0=5 and
      // A1=16384.
      if (c.V0 == 0U) {
        _mem.WriteU32(c.SP + 16U, c.RA);
        c.V0 = 2147745792U;
        c.V0 = _mem.ReadU32(c.V0 - 14372U);
        c.A0 = 1658U;
        c.RA = 2149162700U;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 5U;
        c.V0 = 2147745792U;
        c.V0 = _mem.ReadU32(c.V0 - 14264U);
        c.A1 = 16384U;
        c.RA = 2149162724U;
        Dispatcher.Call(c, m, c.V0);
      }
      else {
        _mem.WriteU32(c.SP + 16U, c.RA);
        c.V0 = 2147745792U;
        c.V0 = _mem.ReadU32(c.V0 - 14372U);
        c.A0 = 1658U;
        c.RA = 2149162632U;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = 2148073472U;
        c.V1 = c.V1 + 31656U;
        c.V0 = _mem.ReadU32(c.V1);
        c.A0 = 2148073472U;
        c.A0 = _mem.ReadU32(c.A0 + 31660U);
        // Adds 30 and clamps to the signed limit at +31660. For example, 90 with a limit of 100
        // becomes 120, then 100.
        c.V0 = c.V0 + 30U;
        _mem.WriteU32(c.V1, c.V0);
        c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0U) {
          _mem.WriteU32(c.V1, c.A0);
        }
      }
      c.A0 = 2147942400U;
      c.A0 = _mem.ReadU32(c.A0 - 15432U);
      c.RA = 2149162740U;
      DestroyEntity_rbo1(c, m);
      c.RA = _mem.ReadU32(c.SP + 16U);
      c.SP += 24U;
      return;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO1_CollectLifeVessel(CpuContext c, IMemory m) {
      PSMemory _mem = (PSMemory)m;
      c.SP -= 24U;
      c.V0 = 2147745792U;
      c.V0 = _mem.ReadU32(c.V0 - 14372U);
      _mem.WriteU32(c.SP + 16U, c.RA);
      c.A0 = 1658U;
      c.RA = 2149162780U;
      Dispatcher.Call(c, m, c.V0);
      c.A0 = 5U;
      c.V0 = 2147745792U;
      c.V0 = _mem.ReadU32(c.V0 - 14264U);
      // Same sequence as the zero branch of RBO1_CollectHeartVessel, but with A1=32768.
      c.A1 = 32768U;
      c.RA = 2149162804U;
      Dispatcher.Call(c, m, c.V0);
      c.A0 = 2147942400U;
      c.A0 = _mem.ReadU32(c.A0 - 15432U);
      c.RA = 2149162820U;
      DestroyEntity_rbo1(c, m);
      c.RA = _mem.ReadU32(c.SP + 16U);
      c.SP += 24U;
      return;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80199F54(CpuContext c, IMemory m) {
      PSMemory _mem = (PSMemory)m;
      c.A0 = 2147942400U;
      c.A0 = _mem.ReadU32(c.A0 - 15432U);
      c.SP -= 24U;
      _mem.WriteU32(c.SP + 16U, c.RA);
      c.RA = 2149162860U;
      DestroyEntity_rbo1(c, m);
      c.RA = _mem.ReadU32(c.SP + 16U);
      c.SP += 24U;
      return;
    }
  }
}
