// Stand-in for the analytics plug-in: an empty class, as nothing calls it.
public class Analytics { }
